/*
 * Runs the team select screen, where the player and the opponent each step through flags with up
 * and down buttons that never land on the other side's flag. Each button is its own instance,
 * chosen by BtnType, and all of them share the static p_flage_no and op_flage_no. A click picks
 * the new index, saves it and starts an "out" animation. Update then waits for that animation to
 * end, swaps the flag texture and plays the matching "in" animation. Each side has its own small
 * state machine, and clicks for a side are ignored until that side is back to Default.
 */
using UnityEngine;

[System.Serializable]
public class TeamSelectScreen : MonoBehaviour
{

	/// <summary>
	/// Selects which of the four arrows this instance is: player or opponent, up or down.
	/// </summary>
	public click_statess BtnType = click_statess.p_up;
	
	public GUITexture pup_guitexture;
	
	public GUITexture pdown_guitexture;
	
	public GUITexture playerflages_guitexture;
	
	public GUITexture oppontflages_guitexture;
	
	/// <summary>
	/// These are separate from FlagChooser's fields of the same name. FlagChooser is kept in step
	/// only through the "playerteam" preference and the resetflage message.
	/// </summary>
	[System.NonSerialized]
	public static int p_flage_no;
	
	[System.NonSerialized]
	public static int op_flage_no;
	
	public Texture2D[] flages_texture2d;
	
	public AudioClip click_BtnSound;
	
	public AudioClip swipeSound;
	
	public GameObject loading;

	/// <summary>
	/// Default means idle. up and up_d mean the outgoing animation is playing, and down and down_d
	/// mean the incoming one is playing. The _d states are used for the down buttons' animations.
	/// </summary>
	public click_statess_player state_player = click_statess_player.Default;
	
	public click_statess_oppont state_oppont = click_statess_oppont.Default;
	
	public GameObject gameobject;

	public virtual void btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(click_BtnSound);
		}
	}

	public virtual void swipe_sound()
	{
		// Only the p_up instance plays the swipe, so the screen's opening sound is heard once
		// rather than once per button.
		if (BtnType == click_statess.p_up && PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(swipeSound);
		}
	}

	public virtual void Start()
	{
		swipe_sound();
		// The flags are read straight from preferences, so unset keys show index 0 for both sides.
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		op_flage_no = PlayerPrefs.GetInt("oppentsteam");
		playerflages_guitexture.texture = flages_texture2d[p_flage_no];
		oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
	}

	public virtual void Update()
	{
		switch (state_player)
		{
		case click_statess_player.Default:
		{
			break;
		}
		// The new flag texture is applied only after the out animation ends, so the change happens
		// while the flag is off-screen. The object is found by path every frame while this state
		// lasts.
		case click_statess_player.up:
		{
			if (!GameObject.Find("selectionmenu/player").animation.IsPlaying("player_out"))
			{
				playerflages_guitexture.texture = flages_texture2d[p_flage_no];
				GameObject.Find("selectionmenu/player").animation.Play("player_in");
				state_player = click_statess_player.down;
			}
			break;
		}
		// Returns to Default once the in animation ends, which lets the next player click through.
		case click_statess_player.down:
		{
			if (!GameObject.Find("selectionmenu/player").animation.IsPlaying("player_in"))
			{
				state_player = click_statess_player.Default;
			}
			break;
		}
		// Same as up and down, but using the down-direction animation pair.
		case click_statess_player.up_d:
		{
			if (!GameObject.Find("selectionmenu/player").animation.IsPlaying("player_outdown"))
			{
				playerflages_guitexture.texture = flages_texture2d[p_flage_no];
				GameObject.Find("selectionmenu/player").animation.Play("player_indown");
				state_player = click_statess_player.down_d;
			}
			break;
		}
		case click_statess_player.down_d:
		{
			if (!GameObject.Find("selectionmenu/player").animation.IsPlaying("player_indown"))
			{
				state_player = click_statess_player.Default;
			}
			break;
		}
		}
		switch (state_oppont)
		{
		case click_statess_oppont.Default:
		{
			break;
		}
		// The opponent side mirrors the player side, using the "selectionmenu/opponent"
		// animations.
		case click_statess_oppont.up:
		{
			if (!GameObject.Find("selectionmenu/opponent").animation.IsPlaying("opponent_out"))
			{
				oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
				GameObject.Find("selectionmenu/opponent").animation.Play("opponent_in");
				state_oppont = click_statess_oppont.down;
			}
			break;
		}
		case click_statess_oppont.down:
		{
			if (!GameObject.Find("selectionmenu/opponent").animation.IsPlaying("opponent_in"))
			{
				state_oppont = click_statess_oppont.Default;
			}
			break;
		}
		case click_statess_oppont.up_d:
		{
			if (!GameObject.Find("selectionmenu/opponent").animation.IsPlaying("opponent_outdown"))
			{
				oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
				GameObject.Find("selectionmenu/opponent").animation.Play("opponent_indown");
				state_oppont = click_statess_oppont.down_d;
			}
			break;
		}
		case click_statess_oppont.down_d:
		{
			if (!GameObject.Find("selectionmenu/opponent").animation.IsPlaying("opponent_indown"))
			{
				state_oppont = click_statess_oppont.Default;
			}
			break;
		}
		}
	}

	public virtual void OnMouseEnter()
	{
		btn_sound();
	}

	public virtual void OnMouseExit()
	{
	}

	public virtual void OnMouseUp()
	{
		action_up();
	}

	/// <summary>
	/// The guard on each case drops clicks while that side's animation is still running, so the
	/// index cannot move twice during one transition.
	/// </summary>
	public virtual void action_up()
	{
		switch (BtnType)
		{
		case click_statess.p_up:
		{
			Debug.Log("up");
			if (state_player == click_statess_player.Default)
			{
				// Stepping up skips the opponent's flag and wraps within 0 to 9. For example, with
				// p=3 and op=4, the opponent is next, so p becomes 5. With p=9 and op=1, p wraps
				// to 0. With p=8 and op=9, the skip would overflow, so p wraps to 0 as well.
				if (op_flage_no != p_flage_no + 1)
				{
					if (p_flage_no < 9)
					{
						p_flage_no = p_flage_no + 1;
					}
					else if (op_flage_no == 0)
					{
						p_flage_no = 1;
					}
					else
					{
						p_flage_no = 0;
					}
				}
				else if (p_flage_no < 8)
				{
					p_flage_no = p_flage_no + 2;
				}
				else if (op_flage_no == 0)
				{
					p_flage_no = 1;
				}
				else
				{
					p_flage_no = 0;
				}
				state_player = click_statess_player.up;
				PlayerPrefs.SetInt("playerteam", p_flage_no);
				// FlagChooser on the object named "flag" reloads "playerteam", so the preference
				// must be saved first.
				GameObject.Find("flag").SendMessage("resetflage");
				GameObject.Find("selectionmenu/player").animation.Play("player_out");
				Debug.Log(" = " + p_flage_no);
			}
			break;
		}
		case click_statess.p_down:
		{
			if (state_player == click_statess_player.Default)
			{
				// Stepping down mirrors stepping up. For example, with p=5 and op=4, p becomes 3.
				// With p=0 and op=9, p becomes 8. With p=1 and op=0, p wraps to 9.
				if (op_flage_no != p_flage_no - 1)
				{
					if (p_flage_no > 0)
					{
						p_flage_no = p_flage_no - 1;
					}
					else if (op_flage_no == 9)
					{
						p_flage_no = 8;
					}
					else
					{
						p_flage_no = 9;
					}
				}
				else if (p_flage_no > 1)
				{
					p_flage_no = p_flage_no - 2;
				}
				else if (op_flage_no == 9)
				{
					p_flage_no = 8;
				}
				else
				{
					p_flage_no = 9;
				}
				state_player = click_statess_player.up_d;
				PlayerPrefs.SetInt("playerteam", p_flage_no);
				GameObject.Find("flag").SendMessage("resetflage");
				GameObject.Find("selectionmenu/player").animation.Play("player_outdown");
				Debug.Log(" = " + p_flage_no);
			}
			break;
		}
		case click_statess.op_up:
		{
			Debug.Log("up");
			if (state_oppont == click_statess_oppont.Default)
			{
				// The opponent uses the same skip-and-wrap rules, with the two roles swapped, so
				// op never equals p after a step.
				if (p_flage_no != op_flage_no + 1)
				{
					if (op_flage_no < 9)
					{
						op_flage_no = op_flage_no + 1;
					}
					else if (p_flage_no == 0)
					{
						op_flage_no = 1;
					}
					else
					{
						op_flage_no = 0;
					}
				}
				else if (op_flage_no < 8)
				{
					op_flage_no = op_flage_no + 2;
				}
				else if (p_flage_no == 0)
				{
					op_flage_no = 1;
				}
				else
				{
					op_flage_no = 0;
				}
				state_oppont = click_statess_oppont.up;
				// The opponent's choice is saved under "oppentsteam", which Start reads back.
				PlayerPrefs.SetInt("oppentsteam", op_flage_no);
				GameObject.Find("selectionmenu/opponent").animation.Play("opponent_out");
			}
			break;
		}
		case click_statess.op_down:
		{
			if (state_oppont == click_statess_oppont.Default)
			{
				if (p_flage_no != op_flage_no - 1)
				{
					if (op_flage_no > 0)
					{
						op_flage_no = op_flage_no - 1;
					}
					else if (p_flage_no == 9)
					{
						op_flage_no = 8;
					}
					else
					{
						op_flage_no = 9;
					}
				}
				else if (op_flage_no > 1)
				{
					op_flage_no = op_flage_no - 2;
				}
				else if (p_flage_no == 9)
				{
					op_flage_no = 8;
				}
				else
				{
					op_flage_no = 9;
				}
				state_oppont = click_statess_oppont.up_d;
				PlayerPrefs.SetInt("oppentsteam", op_flage_no);
				GameObject.Find("flag").SendMessage("resetflage");
				GameObject.Find("selectionmenu/opponent").animation.Play("opponent_outdown");
			}
			break;
		}
		}
	}

	/// <summary>
	/// True on iPhone or Android builds.
	/// </summary>
	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}

	public virtual void Main()
	{
	}
}

/// <summary>
/// Each value names one arrow button: player up, player down, opponent up and opponent down.
/// </summary>
public enum click_statess
{
	p_up,
	p_down,
	op_up,
	op_down
}

public enum click_statess_player
{
	Default,
	up,
	down,
	up_d,
	down_d
}

public enum click_statess_oppont
{
	Default,
	up,
	down,
	up_d,
	down_d
}
