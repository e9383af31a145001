/*
 * Sets up Google Play Games on the main menu. Start reads the saved best score, activates the
 * platform and requests sign-in. Showing the leaderboard and reporting the saved score happen only
 * while the local user is authenticated.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MainMenuEvents : MonoBehaviour
{
    private int m_puntuacionMax;
    // Start is called before the first frame update
    void Start()
    {
        m_puntuacionMax = PlayerPrefs.GetInt("PrefsPuntosMax");

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        SignIn();
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    public void SignIn()
    {
        // The sign-in result is ignored, and later calls check authenticated instead.
        Social.localUser.Authenticate((bool success) => 
        {
        });
    }

    public void ShowLeaderboards()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
    }

    public void RecargarPuntuacion()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ReportScore(m_puntuacionMax, "YOUR_LEADERBOARD_ID",
            (bool success) => { });
        }
    }

    public void ResetPuntosMax()
    {
        // Only the saved value and this field are zeroed; a score already reported to the
        // leaderboard is not touched here.
        m_puntuacionMax = 0;
        PlayerPrefs.SetInt("PrefsPuntosMax", m_puntuacionMax);
    }
}
