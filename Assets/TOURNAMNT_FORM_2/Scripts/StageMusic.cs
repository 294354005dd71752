/*
 * Plays or stops this object's audio according to the "Music" preference. When is_stage_1_sound is
 * false, the check waits 5.85 seconds first, so Start runs it as a coroutine.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class StageMusic : MonoBehaviour
{

	public bool is_stage_1_sound = true;

	public virtual void Start()
	{
		audio.Stop();
		StartCoroutine(music_on());
	}

	/// <summary>
	/// The preference is read only after the wait, so a change made during those 5.85 seconds still
	/// takes effect.
	/// </summary>
	public virtual IEnumerator music_on()
	{
		if (is_stage_1_sound)
		{
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				audio.Play();
			}
			else
			{
				audio.Stop();
			}
		}
		else
		{
			yield return new WaitForSeconds(5.85f);
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				audio.Play();
			}
			else
			{
				audio.Stop();
			}
		}
	}

	/// <summary>
	/// Both branches apply the same check with no delay, so is_stage_1_sound makes no difference
	/// here.
	/// </summary>
	public virtual void musiccc_on()
	{
		if (is_stage_1_sound)
		{
			if (PlayerPrefs.GetInt("Music") == 1)
			{
				audio.Play();
			}
			else
			{
				audio.Stop();
			}
		}
		else if (PlayerPrefs.GetInt("Music") == 1)
		{
			audio.Play();
		}
		else
		{
			audio.Stop();
		}
	}

	/// <summary>
	/// This only stops playback; a "Music" value of 1 leaves it playing.
	/// </summary>
	public virtual void music_off()
	{
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			audio.Stop();
		}
	}

	public virtual void Main()
	{
	}
}
