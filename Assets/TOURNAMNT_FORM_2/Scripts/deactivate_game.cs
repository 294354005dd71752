using UnityEngine;

[System.Serializable]
public class deactivatte : MonoBehaviour
{

	public GameObject gameobject;
	
	public deactivatte()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void OnMouseUp()
	{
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
