/*
 * Switches the scene between a logged-in and a logged-out panel according to FBManager.isLogin, on
 * start and again when FBManager runs the login callback. When logged in, it fills the user's name
 * and picture from FBManager's static fields, then asks the Graph API for the friend list. Each
 * friend becomes a copy of the Friend prefab under ListContainer/FriendList. The friend's picture
 * and score arrive later, in their own asynchronous callbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class FBScript : MonoBehaviour {
	//UI Window
	public GameObject DialogLoggedIn;
	public GameObject DialogLoggedOut;
	public GameObject Friend;

	private static string appLink = "https://fb.me/YOUR_APP_LINK_ID";

	private string username;
	//User profile
	Texture2D profileTexture;
	private List<object> friends;


	// Use this for initialization
	void Start ()
	{
		ShowUI();
	}

	public void Login() {
		// ShowUI runs from this delegate, so the panel switch waits until FBManager invokes it.
		FBManager.Instance.Login ("Scoreboard", delegate {
			ShowUI();
		});
	}

	//Shows the current View (User is not logged in / User is Logged in)
	void ShowUI(){
		print ("Show UI...");


		if (FBManager.isLogin) 
		{
			DialogLoggedIn.SetActive (true);
			DialogLoggedOut.SetActive (false);
			//Show User Data
			ShowUserName();
			// These lookups use GameObject.Find, which only finds active objects, so they must
			// follow the SetActive(true) above.
			ShowUserProfilePic();

			CreateFriendList();
		} 
		else 
		{
			DialogLoggedIn.SetActive (false);
			DialogLoggedOut.SetActive (true);
		}

	}


	void CreateFriend(string name, string id){
		GameObject myFriend = Instantiate (Friend);
		Transform friendListTransform = DialogLoggedIn.transform.FindChild ("ListContainer").FindChild ("FriendList");
		myFriend.transform.SetParent(friendListTransform);
		// SetParent keeps the world transform by default, which can distort the copy's scale under
		// a scaled canvas, so the local scale is reset.
		myFriend.transform.GetComponent<RectTransform>().localScale =  Vector3.one;
		myFriend.GetComponentInChildren<Text> ().text = name;
		Image friendPhoto = myFriend.GetComponentInChildren<Image>();
		//assign the fb photo to friendPhoto
		FB.API (id +"/picture?height=192&width=192", HttpMethod.GET, result => {
			// The sprite rectangle assumes the returned texture is at least 192 by 192, as
			// requested in the query.
			friendPhoto.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 192, 192), new Vector2 (0.5f, 0.5f));
		});

		FB.API (id + "/scores", HttpMethod.GET, result => {
			Rating friendRating = myFriend.transform.FindChild("RatingLabel").GetComponent<Rating>();
			if(result.Error != null)
			{
				Debug.Log(result.Error);
			}
			else
			{
				IDictionary<string, object> tempData = result.ResultDictionary;
				List<object> tempScore = (List<object>)tempData["data"];
				// Each entry overwrites the same label, so with two scores the second one is
				// shown.
				foreach(object obj in tempScore)
				{
					Dictionary<string, object> d = (Dictionary<string, object>) obj;
					// Concatenating with an empty string turns the boxed score into text, and
					// int.Parse then needs integer digits.
					string score = string.Empty + d["score"];
					friendRating.SetScoreText(score);
					int num = int.Parse(score);
					friendRating.DrawStarAccordingToHighScore(num);
				}
			}
		});

	}

	/**
	 * Calls the fb API to get the user's friends
	 * and creates the friendlist in the fb scene
	 **/
	void CreateFriendList(){
		List<object> friends = null;
		FB.API ("me/friends", HttpMethod.GET, result => {
			IDictionary<string, object> tempData = result.ResultDictionary;
			friends = (List<object>) tempData["data"];
			if(friends != null)
			{
				foreach (object obj in friends)
				{
					Dictionary<string, object> d = (Dictionary<string, object>) obj;
					CreateFriend(d["name"].ToString(), d["id"].ToString());
				}
			}
		});
	}

	/**
	 * Shows the user name received during Facebook login
	 **/
	void ShowUserName(){
		Text myname = GameObject.Find ("UserName").GetComponent <Text> ();
		myname.text = FBManager.profileUserName;
	}

	public void ShowUserProfilePic(){
		Image myPhoto = GameObject.Find ("UserProfilePic").GetComponent <Image> ();
		myPhoto.sprite = Sprite.Create(FBManager.profileUserTexture, new Rect(0, 0, 192, 192), new Vector2 (0.5f, 0.5f));
		RectTransform trans = GameObject.Find ("UserProfilePic").GetComponent <RectTransform>();
		// Matches the image size to the 192-pixel sprite.
		trans.sizeDelta = new Vector2 (192, 192);

	}
}
