/*
 * Drives the main menu buttons, with one instance per button chosen by btnsType. Each button
 * handles touch input on mobile and mouse events elsewhere, then runs action_up, which either
 * loads a scene with the loading screen shown or opens an overlay window. The static
 * is_child_window_show, shared by every button, blocks menu input while an overlay is open. Other
 * scripts clear it, either directly or through reset.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class mainmenu : MonoBehaviour
{

	public btns btnsType = btns.Play;
	
	public GUITexture btn_gui;
	
	public Texture2D btn_nrml_txture;
	
	public Texture2D btn_slctr_txture;
	
	/// <summary>
	/// Set by Setting, MoreGames, HelpGame and Credit. It is cleared by Start, by reset and by
	/// menu_play_back.
	/// </summary>
	[System.NonSerialized]
	public static bool is_child_window_show;
	
	public AudioClip click_btnsSound;
	
	public AudioClip swipeSound;
	
	public GameObject loading;
	
	public GameObject setting_window;
	
	public GameObject creditgobj;
	
	public GameObject Help_obj;
	
	public virtual void Start()
	{
		is_child_window_show = false;
		// Only the Play button writes the first-run defaults, so they are set once per scene
		// rather than once per button.
		if (btnsType == btns.Play)
		{
			// "team_selected" acts as the first-run marker. Setting "status_tounament" to 1 starts
			// the tournament at its first stage.
			if (!PlayerPrefs.HasKey("team_selected"))
			{
				PlayerPrefs.SetInt("sound", 1);
				PlayerPrefs.SetInt("Music", 1);
				PlayerPrefs.SetInt("team_selected", 0);
				PlayerPrefs.SetInt("status_tounament", 1);
			}
			swipe_sound();
		}
	}

	public virtual void Update()
	{
		// On touch devices the highlight follows the touch. A release anywhere resets the texture,
		// but only a release over the button while no overlay is open triggers the action.
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began && btn_gui.HitTest(touch.position))
				{
					btn_gui.texture = btn_slctr_txture;
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (btn_gui.HitTest(touch.position) && !is_child_window_show)
					{
						action_up();
					}
					btn_gui.texture = btn_nrml_txture;
				}
			}
		}
		// Only the Play instance handles the Android back key, so the app quits once and never
		// while an overlay is open.
		if (btnsType == btns.Play && Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape) && !is_child_window_show)
		{
			Application.Quit();
		}
	}

	public virtual void OnMouseEnter()
	{
		btn_sound();
		// On mobile the mouse events are skipped, because Update handles touches there; running
		// both would act twice.
		if (!IsMobile() && !is_child_window_show)
		{
			btn_gui.texture = btn_slctr_txture;
		}
	}

	public virtual void OnMouseExit()
	{
		if (!IsMobile() && !is_child_window_show)
		{
			btn_gui.texture = btn_nrml_txture;
		}
	}

	public virtual void OnMouseUp()
	{
		if (!IsMobile() && !is_child_window_show)
		{
			action_up();
		}
	}

	public virtual void action_up()
	{
		switch (btnsType)
		{
		case btns.Play:
		{
			swipe_sound();
			loading.active = true;
			Application.LoadLevel("selectyourteam");
			break;
		}
		case btns.QuickPlay:
		{
			GameObject.Find("ads_startaps").SendMessage("showads");
			// "is_tounament_match" is 0 for a quick match and 2 for tournament play.
			PlayerPrefs.SetInt("is_tounament_match", 0);
			loading.active = true;
			Application.LoadLevel("selectyouroponents");
			break;
		}
		case btns.Tournament:
		{
			PlayerPrefs.SetInt("is_tounament_match", 2);
			loading.active = true;
			Application.LoadLevel("tournament");
			break;
		}
		// Resetting "team_selected" to 0 makes matchwith1 draw new opponents on the tournament
		// screen, and "status_tounament" 1 restarts at the first stage.
		case btns.NewTournament:
		{
			GameObject.Find("ads_startaps").SendMessage("Start_sTartaps");
			PlayerPrefs.SetInt("status_tounament", 1);
			PlayerPrefs.SetInt("team_selected", 0);
			PlayerPrefs.SetInt("is_tounament_match", 2);
			loading.active = true;
			Application.LoadLevel("tournament");
			break;
		}
		case btns.Setting:
		{
			GameObject.Find("ads_startaps").SendMessage("showads");
			// The flag stays set until the settings window's back button or the Android back key
			// clears it.
			is_child_window_show = true;
			setting_window.active = true;
			break;
		}
		case btns.MoreGames:
		{
			is_child_window_show = true;
			loading.active = true;
			Application.LoadLevel("moregames");
			break;
		}
		case btns.HelpGame:
		{
			is_child_window_show = true;
			Help_obj.active = true;
			break;
		}
		case btns.MoreApps:
		{
			Application.OpenURL("https://play.google.com/store/search?q=examplestudio&hl=en");
			break;
		}
		case btns.Rateus:
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football.free");
			break;
		}
		case btns.Credit:
		{
			is_child_window_show = true;
			creditgobj.active = true;
			break;
		}
		// Exit only writes a log line; it does not quit.
		case btns.Exit:
		{
			Debug.Log("exit");
			break;
		}
		case btns.Back:
		{
			loading.active = true;
			// Loads the first scene in the build list.
			Application.LoadLevel(0);
			break;
		}
		default:
		{
			break;
		}
		}
	}

	public virtual void btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(click_btnsSound);
		}
	}

	public virtual void swipe_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(swipeSound);
		}
	}

	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}

	/// <summary>
	/// The 0.2-second wait keeps the release that closed an overlay from also triggering a menu
	/// button underneath it.
	/// </summary>
	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds(0.2f);
		is_child_window_show = false;
	}

	public virtual void Main()
	{
	}
}

public enum btns
{
	Play,
	QuickPlay,
	Tournament,
	NewTournament,
	Setting,
	MoreGames,
	HelpGame,
	MoreApps,
	Rateus,
	Credit,
	Exit,
	Back
}
