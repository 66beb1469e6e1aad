using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookScript : MonoBehaviour {

    private void Awake()
    {
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(initCallback, hideUnityCallback);
        }
        else
        {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }
    }

    private static InitDelegate initCallback = delegate () {
        // Continue with Facebook SDK
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
    };

    private static HideUnityDelegate hideUnityCallback = delegate (bool isGameShown) {
        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    };

    public void FacebookLogin()
    {
        var perms = new List<string>()
{"public_profile", "email", "user_friends"};
        FB.LogInWithReadPermissions(perms);
    }

    public void FacebookLogout()
    {
        FB.LogOut();
    }

    public static void LogAdVideo()
    {
        FB.LogAppEvent(
"Ad Video"
);
    }

    public static void LogPurchase(float money)
    {
        FB.LogPurchase(money, "USD");
    }

    public void PrivacyLink()
    {
        Application.OpenURL("http://www.zalvotix.com/Avalanche/privacy_policy");
    }
}
