/*
 * On start, hides the invite, achievement and leaderboard buttons when there is no network.
 * Otherwise it shows invite, and sets the other two active only when logged in to the play
 * service, leaving them unchanged if not.
 */
using UnityEngine;

public class WinUIHideBtn : MonoBehaviour {

	public GameObject inviteBtn, achieveBtn, leaderboardBtn;

	// Use this for initialization
	void Start () {
		
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Error. Check internet connection!");
			inviteBtn.SetActive(false);
			achieveBtn.SetActive(false);
			leaderboardBtn.SetActive(false);
		}
		else
		{
			inviteBtn.SetActive(true);
			if(PlayServiceManager.IsloginToPlayService==true)
			{
				achieveBtn.SetActive(true);
				leaderboardBtn.SetActive(true);
			}
		}
	}
 }
