/*
 * Handles clicks on the pop-up's buttons. A click identifies the button by the selected object's
 * name, restores normal time, plays a select sound and triggers the pop-up's exit animation.
 * Update then counts frames while that animation plays and, after 40 of them, runs the chosen
 * action: reload the current level, go to the Start menu, load the next level, or hide the pop-up
 * so play continues. Progress is shared through static fields on CheckPoint and LifeNumber and
 * through PlayerPrefsManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;



	public class ButtonManger : MonoBehaviour,IPointerClickHandler
	{
	    private Animator popAnimator;
	    private bool animPlaying=false;
	    /// <summary>
	    /// Counts frames, not seconds: 40 frames is about two-thirds of a second at 60 fps and
	    /// longer on slower devices.
	    /// </summary>
	    private int AnimTimer = 0;
	    private bool isPlayBtn, isMenuBtn, isNextBtn, isResumeAgainBtn, isResumeBtn;
	    private AudioSource audio;
	    private LosePopUp losePopUp;
	       // Use this for initialization
	    void Start()
	    {
	       // Needs an object named LosePopUpWraper with an Animator in the scene, or the
	       // SetTrigger call in OnPointerClick throws a NullReferenceException.
	       popAnimator = GameObject.Find("LosePopUpWraper").GetComponent<Animator>();
	       audio = GetComponent<AudioSource>();
	       losePopUp = FindObjectOfType<LosePopUp>();
	    }
	
	    // Update is called once per frame
	    void Update()
	    {
	       // Once the count is reached, the matching branch runs every frame until the scene
	       // changes; the resume branches run once and start the count again.
	       if(AnimTimer>=40 && isPlayBtn)
	        {
			    ResetProgress();
			    AdManager.Instance.ShowInterstitial();
			    MusicPlayer.Instance.StopMusic();
			    LevelManger.Instance.LoadCurrentScene();
		    }
		    else if(AnimTimer>=40 && isMenuBtn)
		    {
			    ResetProgress();
			    AdManager.Instance.ShowInterstitial();
			    LevelManger.Instance.LoadLevel("Start");
		    }
		    else if(AnimTimer>=40 && isNextBtn)
		    {
			    // Unlike ResetProgress, this leaves the failure flag as it is.
			    PlayerPrefsManager.SetAttemptNum(0);
			    CheckPoint.checkPointLocation = Vector3.zero;
			    AdManager.Instance.ShowInterstitial();
			    // Loads the scene numbered one above the current one.
			    LevelManger.Instance.LoadLevelNum(LevelManger.Instance.GetSceneNumber()+1);
		    }
		    else if(AnimTimer>=40 && isResumeAgainBtn)
		    {
			    LifeNumber.lifeNumber = 1;
			    LifeNumber.isFail = false;
			    // Continuing after a loss costs 10 coins and restores one life.
			    PlayerPrefsManager.RemoveCoins(10);
			    losePopUp.EnableAll();
			    isResumeAgainBtn = animPlaying = false;
			    AnimTimer = 0;
		    }
		    else if (AnimTimer >= 40 && isResumeBtn)
		    {
				losePopUp.EnableAll();
				isResumeBtn = animPlaying = false;
				AnimTimer = 0;
		    }
	   
		    else if(animPlaying==true)
		    { 
			    AnimTimer++;
		    }
    }

		void ResetProgress()
		{
			PlayerPrefsManager.SetAttemptNum(0);
			CheckPoint.checkPointLocation = Vector3.zero;
			LifeNumber.isFail = false;
		}

   
	    public void OnPointerClick(PointerEventData eventData)
	    {
	        // Renaming a button object in the scene breaks its action, because only the name is
	        // matched.
	        if(eventData.selectedObject.name=="PlayBtn")
	        {
			    Time.timeScale = 1.0f;
			    MusicPlayer.Instance.SelectSound(audio);
			    isPlayBtn = true;
		    }
		    if(eventData.selectedObject.name=="MenuBtn")
		    {
			    Time.timeScale = 1.0f;
			    MusicPlayer.Instance.SelectSound(audio);
			    isMenuBtn = true;
		    }
		    if(eventData.selectedObject.name=="NextBtn")
		    {
			    Time.timeScale = 1.0f;
			    MusicPlayer.Instance.SelectSound(audio);
			    isNextBtn = true;
		    }
		    if (eventData.selectedObject.name == "ResumeBtn")
		    {
                Time.timeScale = 1.0f;
				MusicPlayer.Instance.SelectSound(audio);
                MusicPlayer.Instance.PlayMusic();
				isResumeBtn = true;
            }

            if (eventData.selectedObject.name == "ResumeAgainBtn")
            {
                Time.timeScale = 1.0f;
				MusicPlayer.Instance.SelectSound(audio);
                MusicPlayer.Instance.PlayMusic();
				isResumeAgainBtn = true;
			}



	        // The exit animation runs on every click, and animPlaying starts the frame count that
	        // Update waits on.
	        popAnimator.SetTrigger("popExit");
	        animPlaying  = true;
	    }
	}
