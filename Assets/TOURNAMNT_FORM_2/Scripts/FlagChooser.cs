/*
 * Lets the player step through team flags with next and back buttons, showing the chosen flag, its
 * name and a matching goalkeeper uniform. The chosen index is kept in the static p_flage_no, which
 * every FlagChooser instance shares. It is also saved under the "playerteam" preference so other
 * scenes can read it back. Start and resetflage both reload that saved value, so another script
 * can change the preference and then send resetflage to bring this display back in step.
 */
using UnityEngine;

[System.Serializable]
public class FlagChooser : MonoBehaviour
{

	public GUITexture btn_GUI;
	
	public Teams team = Teams.Player;
	
	[System.NonSerialized]
	public static int p_flage_no;
	
	[System.NonSerialized]
	public static int op_flage_no;
	
	public Texture2D normal_texture;
	
	public Texture2D selector_texture;
	
	public GUITexture flag_GUI;
	
	public btn_Status Btn_Status = btn_Status.Next;
	
	public Texture2D[] flag_texture;
	
	public GUIText flag_text;
	
	public string[] flag_name;
	
	public GameObject Goalkeeper;
	
	public Texture2D[] uniform_Texture;
	
	public AudioClip click_btnsSound;
	
	public virtual void Start()
	{
		// An unset preference reads as 0, so the first flag is shown by default. The saved index
		// is used directly on three arrays, which must all be at least that long.
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		flag_GUI.texture = flag_texture[p_flage_no];
		Goalkeeper.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		flag_text.text = flag_name[p_flage_no];
	}

	/// <summary>
	/// Called by name through SendMessage from TeamSelectScreen after it writes a new "playerteam"
	/// value.
	/// </summary>
	public virtual void resetflage()
	{
		Start();
	}

	public virtual void OnMouseEnter()
	{
		btn_sound();
		btn_GUI.texture = selector_texture;
	}

	public virtual void OnMouseExit()
	{
		btn_GUI.texture = normal_texture;
	}

	public virtual void OnMouseUp()
	{
		Action_perform();
	}

	public virtual void Action_perform()
	{
		switch (Btn_Status)
		{
		case btn_Status.Next:
		{
			btn_sound();
			// Next wraps from 9 to 0, so the flag, uniform and name arrays need at least ten
			// entries each.
			if (p_flage_no < 9)
			{
				p_flage_no = p_flage_no + 1;
			}
			else
			{
				p_flage_no = 0;
			}
			break;
		}
		case btn_Status.Back:
		{
			btn_sound();
			// Back wraps from 0 round to 9.
			if (p_flage_no > 0)
			{
				p_flage_no = p_flage_no - 1;
			}
			else
			{
				p_flage_no = 9;
			}
			break;
		}
		default:
		{
			break;
		}
		}
		// The index is saved before the display refreshes, so a later Start or resetflage shows
		// the same flag.
		PlayerPrefs.SetInt("playerteam", p_flage_no);
		flag_GUI.texture = flag_texture[p_flage_no];
		Goalkeeper.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		flag_text.text = flag_name[p_flage_no];
		Debug.Log(" = " + p_flage_no);
	}

	public virtual void btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(click_btnsSound);
		}
	}

	public virtual void Main()
	{
	}
}

public enum Teams
{
	Player
}

public enum btn_Status
{
	Next,
	Back
}
