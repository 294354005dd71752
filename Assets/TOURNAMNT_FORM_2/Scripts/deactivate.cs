/*
 * Hides the assigned object when this one is clicked, or when Escape is released on Android.
 */
using UnityEngine;

[System.Serializable]
public class deactivate : MonoBehaviour
{

	public GameObject gameobject;
	
	public deactivate()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnMouseUp()
	{
		gameobject.active = false;
	}

	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			gameobject.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
