using UnityEngine;

[System.Serializable]
public class deactivatte1 : MonoBehaviour
{

	public GameObject gameobject;
	
	public deactivatte1()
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
