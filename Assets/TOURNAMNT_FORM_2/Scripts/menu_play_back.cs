/*
 * Handles buttons in the play, settings and back menus: Play, a store link, closing the settings
 * window and going back to team selection. It uses touch on mobile and mouse events elsewhere. The
 * settings-closing paths also clear mainmenu.is_child_window_show, so main menu buttons respond
 * again.
 */
using UnityEngine;

[System.Serializable]
public class menu_play_back : MonoBehaviour
{

	public Btns BtnType = Btns.Play;
	
	public GUITexture level_guitexture;
	
	public Texture2D[] level_tex2d;
	
	public AudioClip click_BtnSound;
	
	public GameObject loading;
	
	public GameObject Setting_window;
	
	public virtual void Start()
	{
	}

	public virtual void btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(click_BtnSound);
		}
	}

	public virtual void Update()
	{
		// level_tex2d[1] is the pressed look and level_tex2d[0] the normal one, so the array needs
		// both entries.
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began && level_guitexture.HitTest(touch.position))
				{
					level_guitexture.texture = level_tex2d[1];
					btn_sound();
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (level_guitexture.HitTest(touch.position))
					{
						action_up();
					}
					level_guitexture.texture = level_tex2d[0];
				}
			}
		}
		// The Android back key always closes Setting_window, so every instance needs that field
		// assigned.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			mainmenu.is_child_window_show = false;
			Setting_window.active = false;
		}
	}

	public virtual void OnMouseEnter()
	{
		if (!IsMobile())
		{
			btn_sound();
			level_guitexture.texture = level_tex2d[1];
		}
	}

	public virtual void OnMouseExit()
	{
		if (!IsMobile())
		{
			level_guitexture.texture = level_tex2d[0];
		}
	}

	public virtual void OnMouseUp()
	{
		if (!IsMobile())
		{
			action_up();
		}
	}

	public virtual void action_up()
	{
		switch (BtnType)
		{
		case Btns.Play:
		{
			loading.active = true;
			// Loads the second scene in the build list.
			Application.LoadLevel(1);
			break;
		}
		case Btns.Adsfree:
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football.adsfree&hl=en");
			break;
		}
		case Btns.Setting_back:
		{
			mainmenu.is_child_window_show = false;
			Setting_window.active = false;
			break;
		}
		case Btns.Back:
		{
			// Unlike the other scene loads, this one hides the loading object rather than showing
			// it.
			loading.active = false;
			mainmenu.is_child_window_show = false;
			Application.LoadLevel("selectyourteam");
			break;
		}
		default:
		{
			break;
		}
		}
	}

	/// <summary>
	/// True on iPhone or Android builds; the mouse handlers above are skipped there.
	/// </summary>
	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
	}

	public virtual void Main()
	{
	}
}

public enum Btns
{
	Play,
	Adsfree,
	Setting_back,
	Back
}
