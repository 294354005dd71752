/*
 * Builds the tournament screen. It shows the player's team against four opponents, one each for
 * group 1, group 2, the semifinal and the final, with results for the stages reached so far. On a
 * new tournament ("team_selected" is 0), matchwith first draws four distinct random opponents and
 * saves them. Start then reads everything back from preferences. Its "status_tounament" value (1
 * to 4) picks the current stage frame and how many stage results to show.
 */
using UnityEngine;

[System.Serializable]
public class matchwith1 : MonoBehaviour
{

	public GUITexture[] playerflages_guitexture;
	
	public GUITexture[] oppontflages_guitexture;
	
	[System.NonSerialized]
	public static int p_flage_no;
	
	[System.NonSerialized]
	public static int op_flage_no;
	
	public Texture2D[] flages_texture2d;
	
	public GUIText[] player_team_text;
	
	public GUIText[] oppont_team_text;
	
	public string[] teams_name;
	
	public string[] winner_team_name;
	
	public GUIText[] Status_winer;
	
	public GameObject[] checkBox;
	
	public GameObject[] frame;
	
	public GUITexture match_status_gui;
	
	public Texture2D[] match_status;
	
	private int group1;
	
	private int group2;
	
	private int semifinal;
	
	private int final;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("team_selected") == 0)
		{
			matchwith();
		}
		// The player's team is restored from the tournament copy, so any change made elsewhere to
		// "playerteam" is undone for tournament play.
		PlayerPrefs.SetInt("playerteam", PlayerPrefs.GetInt("player_tournament"));
		p_flage_no = PlayerPrefs.GetInt("player_tournament");
		group1 = PlayerPrefs.GetInt("oponent__group1");
		group2 = PlayerPrefs.GetInt("oponent__group2");
		semifinal = PlayerPrefs.GetInt("oponent__semifinal");
		final = PlayerPrefs.GetInt("oponent__final");
		Debug.Log("oponeent  = " + group1 + group2 + semifinal + final);
		playerflages_guitexture[0].texture = flages_texture2d[p_flage_no];
		playerflages_guitexture[1].texture = flages_texture2d[p_flage_no];
		playerflages_guitexture[2].texture = flages_texture2d[p_flage_no];
		playerflages_guitexture[3].texture = flages_texture2d[p_flage_no];
		player_team_text[0].text = teams_name[p_flage_no];
		player_team_text[1].text = teams_name[p_flage_no];
		player_team_text[2].text = teams_name[p_flage_no];
		player_team_text[3].text = teams_name[p_flage_no];
		oppontflages_guitexture[0].texture = flages_texture2d[group1];
		oppontflages_guitexture[1].texture = flages_texture2d[group2];
		oppontflages_guitexture[2].texture = flages_texture2d[semifinal];
		oppontflages_guitexture[3].texture = flages_texture2d[final];
		oppont_team_text[0].text = teams_name[group1];
		oppont_team_text[1].text = teams_name[group2];
		oppont_team_text[2].text = teams_name[semifinal];
		oppont_team_text[3].text = teams_name[final];
		winner_team_name[0] = teams_name[group1];
		winner_team_name[1] = teams_name[group2];
		winner_team_name[2] = teams_name[semifinal];
		winner_team_name[3] = teams_name[final];
		// count must be between 1 and 4. frame[count - 1] and the loops below index four-entry
		// arrays, and 0 would index -1.
		int count = PlayerPrefs.GetInt("status_tounament");
		Debug.Log("status_tounament = " + count);
		frame[count - 1].active = true;
		for (int index = 0; index < count; index++)
		{
			checkBox[index].active = true;
			// "player_win" plus the stage index holds 1 when the player won and 2 when the
			// opponent won. Any other value, including unset, shows a withdrawal.
			if (PlayerPrefs.GetInt("player_win" + index) == 1)
			{
				Status_winer[index].text = teams_name[p_flage_no] + " Win";
			}
			else if (PlayerPrefs.GetInt("player_win" + index) == 2)
			{
				Status_winer[index].text = winner_team_name[index] + " Win";
			}
			else
			{
				Status_winer[index].text = "WithDraw";
			}
			oppontflages_guitexture[index].active = true;
		}
		// Only stages 2 and 3, the semifinal and the final, hide their opponent when not yet
		// reached. Both group opponents stay visible. For example, with count 2, indices 2 and 3
		// are hidden and cleared.
		for (int index = count; index < 4; index++)
		{
			if (index >= 2)
			{
				oppontflages_guitexture[index].active = false;
				oppont_team_text[index].text = string.Empty;
			}
			Status_winer[index].text = string.Empty;
		}
		// The current stage has not been played yet, so its result text is blanked. With count 2,
		// only stage 0 keeps a result.
		Status_winer[count - 1].text = string.Empty;
	}

	public virtual void matchwith()
	{
		p_flage_no = PlayerPrefs.GetInt("playerteam");
		PlayerPrefs.SetInt("team_selected", 1);
		// Random.Range with integer bounds excludes the maximum, so opponents are drawn from 0 to
		// 8. Each loop redraws until the value differs from the player and from the opponents
		// already drawn.
		op_flage_no = Random.Range(0, 9);
		while (p_flage_no == op_flage_no)
		{
			op_flage_no = Random.Range(0, 9);
		}
		PlayerPrefs.SetInt("oponent__group1", op_flage_no);
		group1 = op_flage_no;
		op_flage_no = Random.Range(0, 9);
		while (p_flage_no == op_flage_no || op_flage_no == group1)
		{
			op_flage_no = Random.Range(0, 9);
		}
		PlayerPrefs.SetInt("oponent__group2", op_flage_no);
		group2 = op_flage_no;
		op_flage_no = Random.Range(0, 9);
		while (p_flage_no == op_flage_no || op_flage_no == group1 || op_flage_no == group2)
		{
			op_flage_no = Random.Range(0, 9);
		}
		PlayerPrefs.SetInt("oponent__semifinal", op_flage_no);
		semifinal = op_flage_no;
		op_flage_no = Random.Range(0, 9);
		while (p_flage_no == op_flage_no || op_flage_no == group1 || op_flage_no == group2 || op_flage_no == semifinal)
		{
			op_flage_no = Random.Range(0, 9);
		}
		PlayerPrefs.SetInt("oponent__final", op_flage_no);
		final = op_flage_no;
		// The player's team is saved separately, so Start can restore it even after "playerteam"
		// changes.
		PlayerPrefs.SetInt("player_tournament", p_flage_no);
	}

	public virtual void Main()
	{
	}
}
