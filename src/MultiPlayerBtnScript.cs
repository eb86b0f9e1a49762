/*
 * Menu handler that stores the chosen player count in the persistent MultiPlayerCheck, turns off
 * single-player mode, clears the pause flag and loads Level1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiPlayerBtnScript : MonoBehaviour {

	public void PlayMultiplayerGame(int NumberOfPlayer)
    {
        AudioSource audio = GetComponent<AudioSource>();
        MusicPlayer.Instance.SelectSound(audio);

        MultiPlayerCheck.Instance.NumberOfPlayer = NumberOfPlayer;
        MultiPlayerCheck.Instance.IsSinglePlayer = false;
        PauseQuit.isPause = false;
        LevelManger.Instance.LoadLevel("Level1");
    }
}
