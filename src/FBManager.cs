using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Like MultiPlayerCheck, the first instance survives scene loads; it keeps the Facebook login and
/// the user's first name and photo.
/// </summary>
public class FBManager : MonoBehaviour
{
    public static FBManager Instance { get; set; }
    public static bool isLogin = false;
    public static string profileUserName;
    public static Texture2D profileUserTexture;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            FB.Init();
        }
    }

    /// <summary>
    /// Logs in, then reads the first name and the 192 x 192 photo before calling back; a failed
    /// login is logged and leaves isLogin as it was.
    /// </summary>
    public void Login(string scene, Action callback)
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile", "user_friends" }, result =>
        {
            if (!FB.IsLoggedIn)
            {
                Debug.Log(result.Error);
                return;
            }
            isLogin = true;
            FB.API("me?fields=first_name", HttpMethod.GET, nameResult =>
            {
                profileUserName = nameResult.ResultDictionary["first_name"].ToString();
                FB.API("me/picture?height=192&width=192", HttpMethod.GET, pictureResult =>
                {
                    profileUserTexture = pictureResult.Texture;
                    callback();
                });
            });
        });
    }
}
