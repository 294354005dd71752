/*
 * Closes the assigned object like deactivate does, but first sends "reset" to the object named
 * "play". A receiver such as mainmenu.reset can then clear the shared child-window flag.
 */
using UnityEngine;

[System.Serializable]
public class deactivate_game : MonoBehaviour
{

	public GameObject gameobject;
	
	public deactivate_game()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnMouseUp()
	{
		// Sent before the object is hidden, so the receiver handles it while this click is still
		// being processed.
		GameObject.Find("play").SendMessage("reset");
		gameobject.active = false;
	}

	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			GameObject.Find("play").SendMessage("reset");
			gameobject.active = false;
		}
	}

	public virtual void Main()
	{
	}
}
