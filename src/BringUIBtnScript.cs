/*
 * Pause and resume handlers: each plays a select sound, sets the pause flag, and swaps which of
 * two panels is visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BringUIBtnScript : MonoBehaviour {

	public GameObject pause;
	public GameObject resume;

	public void BringUI(int time)
	{
		// Passing 0 freezes time-based motion and physics; GoBack restores 1.
		Time.timeScale = time;
		PauseQuit.isPause = true;

		AudioSource audio = GetComponent<AudioSource>();
		MusicPlayer.Instance.SelectSound(audio);

		pause.SetActive(true);
		resume.SetActive(false);
	}

	public void GoBack()
	{
		Time.timeScale = 1.0f;	
		PauseQuit.isPause = false;

		AudioSource audio = GetComponent<AudioSource>();
		MusicPlayer.Instance.SelectSound(audio);

		pause.SetActive(false);
		resume.SetActive(true);
	}
}
