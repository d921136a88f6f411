/*
 * Handles menu buttons: starting play, the tutorial on first play, opening a more-games link and
 * the leaderboard.
 */
using UnityEngine;

public class ButtonEvent : MonoBehaviour 
{
    string xmlUrl = "http://203.0.113.10/Download/animalsquare/iosurl.xml";
    /// <summary>
    /// Strings are immutable, so this holds GameData.url as it was when the component was created.
    /// </summary>
    private string url = GameData.url;
    // Use this for initialization
    void Start()
    {
        // Picks the per-platform XML address; other platforms keep the initial value.
        if (Application.platform == RuntimePlatform.Android)
        {
            xmlUrl = "http://203.0.113.10/Download/animalsquare/androidurl.xml";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            xmlUrl = "http://203.0.113.10/Download/animalsquare/iosurl.xml";
        }
    }
    
    public void BeginGame()
    {
        // The first press ever loads the tutorial scene at level 0 and stores a flag, so later
        // presses go to the Game scene.
        if (!PlayerPrefs.HasKey("IsFrist"))
        {
            Application.LoadLevel("Learn");
            GameData.Level = 0;
            PlayerPrefs.SetInt("IsFrist", 1);
            PlayerPrefs.Save();
        }
        else
        {
            Application.LoadLevel("Game");

        }
    }

    public void MoreGame()
    {
        // Counts more-games clicks in GameData.M.
        GameData.M++;
        Debug.Log("更多游戏," + url);
        Application.OpenURL(url);
    }

    public void GameCenter()
    {
        Debug.Log("GameCenter");
        Social.ShowLeaderboardUI();
    }

    public void LoadMap()
    {
        Application.LoadLevel("Game");
        GameData.Level = 1;
    }
}
