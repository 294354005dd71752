/*
 * Hides the Player and Oponenet objects as soon as the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class Loading : MonoBehaviour
{

	public GameObject Player;
	
	public GameObject Oponenet;

	public virtual void Start()
	{
		Player.active = false;
		Oponenet.active = false;
	}

	public virtual void Main()
	{
	}
}
