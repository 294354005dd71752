// Stand-in for the game's Android ad plug-in (com.cynelor.airpushStartappAds.MainActivity, Airpush and StartApp
// interstitials), reached through Unity's AndroidJavaClass: it prints the call. No ad network is reached.
using System;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("ad plug-in: " + className + "." + methodName);
		}
	}
}
