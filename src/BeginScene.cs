/*
 * Runs the start screen. On Start it shows an interstitial ad, animates the GWS images, loads the
 * player's item counts and login state from PlayerPrefs into GameData (or creates them on first
 * launch), and creates the persistent music and save objects once per run. When a new calendar day
 * has begun, it opens the daily login page. ShowLoginPage claims the reward: it grants the day's
 * items, advances the login day and writes everything back to PlayerPrefs. loop1 to loop3
 * reschedule themselves with Invoke, so the bobbing animation lasts as long as the component does.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeginScene : MonoBehaviour
{
    public GameObject BgSound;
    public GameObject m_SaveData;
    /// <summary>
    /// Sound-on flag; ButtonClickSound plays its click only while this is true.
    /// </summary>
    public static bool IsPlay = true;
    /// <summary>
    /// Static, so it keeps its value when this scene is loaded again, and the persistent objects
    /// are created only once per run.
    /// </summary>
    public static bool IsHaveUsed = false;
    private GameObject clone;

    public Image m_NoSound;
    public MyIAP myIAP;
    public GameObject Setting;
    /// <summary>
    /// True only on first launch, so ShowLogin opens the page even though the stored date is today.
    /// </summary>
    private bool isFirst = false;
    /// <summary>
    /// One image per daily reward slot; its length also sets the length of the login-day cycle in
    /// ShowLoginPage.
    /// </summary>
    public Image[] m_LQS;
    private GameObject saveData;
    public GameObject LoginPage;
    public Num5 MaxScore;
    public Image[] GWS;
    private bool loopDown = false;

    private string oldDayString = string.Empty;
    // Use this for initialization
    void Start()
    {
        // Timescale is reset to 1, so a scene that paused by setting it to 0 does not leave the
        // menu frozen.
        myIAP.ShowInterstitalAD();
        Time.timeScale = 1;
        for (int i = 0; i < GWS.Length; i++)
        {
            // Each image starts its scale-up 0.1 s after the previous one: image 0 at 0 s, image 2
            // at 0.2 s.
            iTween.scaleTo(GWS[i].gameObject, 0.8f, 0.1f * i, new Vector3(1, 1, 1), iTween.EasingType.easeOutBack);
        }
        // The three bob loops start at 0 s, 1.5 s and 3 s, so the images move out of step.
        loop1();
        Invoke("loop2", 1.5f);
        Invoke("loop3", 3);
        //ios GameCenter登录
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Social.localUser.Authenticate(LocalUserSuccess);
        }
        if (!PlayerPrefs.HasKey("UID"))
        {
            string uid = string.Empty;
            // The new player's ID is the local current time in milliseconds since 1970-01-01, as a
            // decimal string.
            uid += (System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalMilliseconds.ToString();
            GameData.UID = uid;
            PlayerPrefs.SetString("UID",uid);
            PlayerPrefs.SetInt("DayCount", 3);

            // Starting item stock for a fresh install; ShowLoginPage later adds to these same four
            // keys.
            PlayerPrefs.SetInt("CZCount", 2);
            PlayerPrefs.SetInt("SLCount", 3);
            PlayerPrefs.SetInt("SXCount", 2);
            PlayerPrefs.SetInt("YHCount", 2);
            GameData.CZCount = 2;
            GameData.SLCount = 3;
            GameData.SXCount = 2;
            GameData.YHCount = 2;

            GameData.maxScore = 0;
            PlayerPrefs.Save();
        }
        else
        {
            // For keys that were never written, PlayerPrefs.GetInt returns 0, so a missing
            // MaxScore loads as zero.
            GameData.CZCount = PlayerPrefs.GetInt("CZCount");
            GameData.SLCount = PlayerPrefs.GetInt("SLCount");
            GameData.SXCount = PlayerPrefs.GetInt("SXCount");
            GameData.YHCount = PlayerPrefs.GetInt("YHCount");
            GameData.maxScore = PlayerPrefs.GetInt("MaxScore");
            GameData.UID = PlayerPrefs.GetString("UID");
        }

        //判断旧数据是否存在
        if (PlayerPrefs.HasKey("OLDDATA"))
        {
            // The key is deleted right after it is read, so the old data is passed to GameData
            // only once.
            GameData.OldData = PlayerPrefs.GetString("OLDDATA");
            PlayerPrefs.DeleteKey("OLDDATA");
            PlayerPrefs.Save();
        }

        //判断是否开始记录时间
        if (!PlayerPrefs.HasKey("DayString"))
        {
            GameData.DayCount = 3;
            isFirst = true;
            // Stored as a short date string, which ShowLogin parses back to midnight of that day.
            PlayerPrefs.SetString("DayString", System.DateTime.Now.ToString("d"));
            GameData.LoginDay = 1;
            PlayerPrefs.SetInt("LoginDay",GameData.LoginDay);
            PlayerPrefs.Save();
        }
        else
        {
            GameData.DayString = PlayerPrefs.GetString("DayString");
            GameData.LoginDay = PlayerPrefs.GetInt("LoginDay");
        }
        PlayerPrefs.Save();

        //背景音乐
        if (!IsHaveUsed)
        {
            // The music and save objects survive scene changes through DontDestroyOnLoad; the
            // IsHaveUsed guard keeps a return to this scene from creating duplicates.
            clone = Instantiate(BgSound, this.transform.position, this.transform.rotation) as GameObject;
            IsHaveUsed = true;
            clone.name = "BgSound";
            DontDestroyOnLoad(clone.transform.gameObject);

            //数据存档
            saveData = Instantiate(m_SaveData, this.transform.position, this.transform.rotation) as GameObject;
            saveData.name = "saveData";
            DontDestroyOnLoad(saveData.transform.gameObject);
        }

        //关卡模式清零
        GameData.score = 0;
        // Score and level are reset each time the start screen opens.
        GameData.Level = 1;
        MaxScore.SetText(GameData.maxScore.ToString());
        ShowLogin();
    }

    public void HideLogin()
    {
        Invoke("hideLogin",0.5f);
    }

    void hideLogin()
    {
        LoginPage.SetActive(false);
    }

    void ShowLogin()
    {
        // The stored date parses to midnight. If it is yesterday and it is now 00:30, the
        // difference is 1 day 0:30, so Days is 1 and the page opens. Later on the same day, Days
        // stays 0.
        if ((System.DateTime.Now - System.DateTime.Parse(GameData.DayString)).Days > 0 || isFirst)
        {
            oldDayString = GameData.DayString;
            Debug.Log("新的一天：" + GameData.LoginDay);
            LoginPage.SetActive(true);
            for (int i = 0; i < m_LQS.Length; i++)
            {
                m_LQS[i].enabled = false;
            }
            // Marks earlier days as claimed: with LoginDay 3, slots 0 and 1 are enabled and slot 2
            // waits to be claimed.
            for (int i = 0; i < GameData.LoginDay - 1; i++)
            {
                m_LQS[i].enabled = true;
                
            }
        }
    }

    public void ShowLoginPage()
    {
        m_LQS[GameData.LoginDay - 1].enabled = true;
        // Saving today's date here keeps ShowLogin from reopening the page until the next calendar
        // day.
        PlayerPrefs.SetString("DayString", System.DateTime.Now.ToString("d"));
        PlayerPrefs.Save ();
        // Each login day grants one item type; a LoginDay outside 1–7 grants nothing.
        switch(GameData.LoginDay)
        {
            case 1:
                GameData.CZCount += 2;
                break;
            case 2:
                GameData.SLCount += 2;
                break;
            case 3:
                GameData.SXCount += 1;
                break;
            case 4:
                GameData.YHCount += 1;
                break;
            case 5:
                GameData.CZCount += 3;
                break;
            case 6:
                GameData.SXCount += 2;
                break;
            case 7:
                GameData.YHCount += 2;
                break;
        }
        // After the last reward slot the week starts again at day 1.
        GameData.LoginDay = GameData.LoginDay % m_LQS.Length + 1;
        // With seven slots, day 7 becomes 7 % 7 + 1 = 1 and day 3 becomes 4. The day and all four
        // counts are saved together, so a restart sees the claimed reward.
        PlayerPrefs.SetInt("LoginDay", GameData.LoginDay);
        PlayerPrefs.SetInt("CZCount", GameData.CZCount);
        PlayerPrefs.SetInt("SLCount", GameData.SLCount);
        PlayerPrefs.SetInt("SXCount", GameData.SXCount);
        PlayerPrefs.SetInt("YHCount", GameData.YHCount);
        PlayerPrefs.Save ();
    }

    void LocalUserSuccess(bool success)
    {
        if(success)
        {
            Debug.Log(Social.localUser.userName);
        }
        else
        {
            Debug.Log("GameCenter登录失败");
        }
    }

    public void HideScreen(GameObject screen)
    {
        screen.SetActive(false);
    }

    public void ShowScreen(GameObject screen)
    {
        screen.SetActive(true);
    }
    public void ShowSetting()
    {
        // Each call toggles the settings panel between shown and hidden.
        Setting.SetActive(!Setting.activeSelf);
    }
    void loop1()
    {
        Vector3 v = new Vector3(0, 0.1f, 0);
        // loop1, loop2 and loop3 share loopDown, so each call flips the direction used by the
        // next one, whichever loop runs it.
        if(loopDown)
            v = new Vector3(0, -0.1f, 0);
        loopDown = !loopDown;
        // Moves by 0.1 units over 2 s, the same period as the re-Invoke below, so each move ends
        // as the next begins.
        iTween.moveBy(GWS[0].gameObject, 2f, 0f, v);
        Invoke("loop1",2);
    }
    void loop2()
    {
        Vector3 v = new Vector3(0, 0.1f, 0);
        if(loopDown)
            v = new Vector3(0, -0.1f, 0);
        loopDown = !loopDown;
        iTween.moveBy(GWS[1].gameObject, 2f, 0f, v);
        Invoke("loop2",2);
    }
    void loop3()
    {
        Vector3 v = new Vector3(0, 0.1f, 0);
        if(loopDown)
            v = new Vector3(0, -0.1f, 0);
        loopDown = !loopDown;
        iTween.moveBy(GWS[2].gameObject, 2f, 0f, v);
        Invoke("loop3",2);
    }
}
