/*
 * Shows the tournament buttons only when "team_selected" is 1, which matchwith1 sets once it has
 * drawn tournament opponents, and hides them otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Newtournament : MonoBehaviour
{

	public GameObject tournament_btns;
	
	public Newtournament()
	{
	}

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("team_selected") == 1)
		{
			tournament_btns.active = true;
		}
		else
		{
			tournament_btns.active = false;
		}
	}

	public virtual void Update()
	{
	}


	public virtual void Main()
	{
	}
}
