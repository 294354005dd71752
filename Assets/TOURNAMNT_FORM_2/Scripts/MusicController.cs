/*
 * Plays or stops this object's music from the saved "Music" preference. When no "sound" key exists
 * yet, it first writes 1 for both sound and music.
 */
using UnityEngine;

[System.Serializable]
public class MusicController : MonoBehaviour
{

	public virtual void Start()
	{
		if (!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound", 1);
			PlayerPrefs.SetInt("Music", 1);
		}
		// Stopping first means music_on starts playback from the beginning rather than continuing
		// an earlier clip.
		audio.Stop();
		music_on();
	}

	public virtual void music_on()
	{
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}

	/// <summary>
	/// This only stops playback; a "Music" value of 1 leaves playback untouched.
	/// </summary>
	public virtual void music_off()
	{
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			audio.Stop();
		}
	}

	public virtual void Main()
	{
	}
}
