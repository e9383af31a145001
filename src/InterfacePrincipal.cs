/*
 * Runs the in-game HUD and the round's state: score, lives, time left, best-score display, global
 * volume and the game-over transition. Gameplay scripts call SumaPuntos, RestarVidas, SumaVidas
 * and SumarTime, which only adjust fields. Each frame, Update redraws the texts, applies the
 * ten-kills-per-life rule, counts time down and checks GameOver. When lives or time reach zero, a
 * five-second countdown starts; it then reports m_recordMax to the Google Play Games leaderboard
 * and loads scene 3.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InterfacePrincipal : MonoBehaviour
{
    #region VARIABLES

    [Space(5)]
    [TextArea(2, 4)]
    public string Descripcion;

    [Space(5)]
    public Text m_contenemy;
    [Space(5)]
    public Text m_vidasPlayer;

    [Space(5)]
    public Image m_crono;
    [Space(5)]
    public Text m_sumacrono;
    [Space(5)]
    public Text m_sumatimer;

    [Space(5)]
    public Text m_textRecord;

    [Space(5)]
    public GameObject m_estrella;

    [Space(5)]
    public int m_sumapuntos;
    [Space(5)]
    public int m_recordMax;

    [Space(5)]
    public float m_sumaTime = 60;
    [Space(5)]
    public int m_sumaVidas = 10;

    private GameObject[] m_enemys;
    private Animator m_animEstrella;
    private AudioSource m_audioVida;
    private int m_contsound = 1;
    private int m_minuto, m_fx;
    private float m_cont;

    private int m_vidasExtras;

    #endregion

    private bool m_audio = true;

    void Start()
    {

        m_audioVida = GetComponent<AudioSource>();

        m_animEstrella = m_estrella.GetComponent<Animator>();

        m_recordMax = PlayerPrefs.GetInt("PrefsPuntosMax");
        m_textRecord.text = "Best Score: " + m_recordMax.ToString();

    }

    void Update()
    {

        // Reread every frame, so a best score written to PlayerPrefs elsewhere appears without a
        // restart.
        m_recordMax = PlayerPrefs.GetInt("PrefsPuntosMax");
        m_textRecord.text = "Best Score: " + m_recordMax.ToString();

        //Salida escape/volver juego movil
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (Input.backButtonLeavesApp)
        {
            Application.Quit();
        }

        // en update asigna ambas veces si es false  y true el volume    
        //audio en/off
        if (m_audio)
        {
            // Volume is set on every AudioSource found each frame, so sources created later also
            // follow the mute state.
            AudioSource[] miaudio = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
            foreach (AudioSource myaudio in miaudio)
            {
                myaudio.volume = 1;
            }
        }

        if (!m_audio)
        {
            AudioSource[] miaudio = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
            foreach (AudioSource myaudio in miaudio)
            {
                myaudio.volume = 0;
            }
        }
        
        SumarTimeMenu();
        RestarVidasMenu();
        SumaPuntosMenu();
        SumaVidasMenu();
        
        GameOver();
    }

    #region SUMA PUNTOS
    public void SumaPuntos(int m_suma)
    {
        m_sumapuntos = m_sumapuntos + m_suma;
    }
    public void SumaPuntosMenu()
    {
        m_contenemy.text ="  " + m_sumapuntos.ToString("0");
    }
    #endregion

    #region RESTAR VIDAS
    public void RestarVidas(int m_restar)
    {
        m_sumaVidas = m_sumaVidas - m_restar;
        m_animEstrella.SetTrigger("rotarestrella");
    }
    public void RestarVidasMenu()
    {
        // Lives are clamped at zero here, and GameOver, which runs after this in Update, then sees
        // 0.
        if (m_sumaVidas <= 0)
        {
            m_sumaVidas = 0;
        }
        m_vidasPlayer.text = m_sumaVidas.ToString();
    }
    #endregion

    #region SUMA VIDAS
    public void SumaVidas()
    {
        m_vidasExtras = m_vidasExtras + 1;
    }

    public void SumaVidasMenu()
    {
        // For example, 10 kills with 3 lives leaves 4 lives; kills past 10 in the same frame count
        // toward the next life.
        if (m_vidasExtras >= 10)
        {
            m_sumaVidas = m_sumaVidas + 1;
            m_vidasExtras = m_vidasExtras - 10;
            m_audioVida.Play();
            m_animEstrella.SetTrigger("rotarestrella");
            m_vidasPlayer.text = m_sumaVidas.ToString();
        }
    }
    #endregion

    #region SUMAR TIEMPO
    public void SumarTime(int m_time)
    {
        m_sumaTime = m_sumaTime + m_time;
    }

    #endregion

    #region MENU SUMAR TIMEMPO
    public void SumarTimeMenu()
    {       
        // The dial drains over ten seconds of scaled time and refills to full when it reaches
        // exactly 0.
        m_crono.fillAmount -= Time.deltaTime / 10;

        if (m_crono.fillAmount == 0)
        {
            m_crono.fillAmount = 1;
        }

        // m_sumaTime is the seconds left. For example, a pickup adding 5 at 12.4 gives 17.4, which
        // the f0 format shows as "17".
        m_sumaTime -= Time.deltaTime;

        if (m_sumaTime <= 0)
        {
            m_sumaTime = 0;
        }
        m_sumacrono.text = m_sumaTime.ToString("f0");
    }
    #endregion

    #region PAUSA MENU
    public void OptionsMenuPauseOn()
    {
        // Freezes all Time.deltaTime-based logic, including the countdown and the dial, until
        // OptionsMenuPauseOff restores 1.
        Time.timeScale = 0;
    }
    public void OptionsMenuPauseOff()
    {
        Time.timeScale = 1;
    }
    #endregion

    #region FUNCTION MENU CONTROLES/OPCIONES
    public void MenuInicio()
    {
        // Restores normal time first, because leaving from the pause menu would otherwise carry a
        // timeScale of 0 into scene 0.
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
        PlayGamesPlatform.Instance.ReportScore(m_recordMax, "YOUR_LEADERBOARD_ID",
         (bool success) => { });
    }

    public void MuteAudio()
    {
       
        // Each call toggles mute: from 1 the counter becomes 2 and mutes; the next call reaches 3,
        // unmutes and resets to 1.
        m_contsound = m_contsound + 1;

        if (m_contsound == 2)
        {
            m_audio = false;
        }

        if (m_contsound == 3)
        {
            m_audio = true;
            m_contsound = 1;         
        }   
    }
    #endregion

    #region GAME OVER
    public void GameOver()
    {
        if (m_sumaVidas <= 0 || m_sumaTime <= 0)
        {
            // Both values are pinned at zero so the HUD stays at 0 during the delay. m_cont counts
            // scaled seconds and is reset after scene 3 is loaded.
            m_sumaTime = 0;
            m_sumaVidas = 0;
            m_cont = m_cont + 1 * Time.deltaTime;
            if (m_cont >= 5)
            {
                PlayGamesPlatform.Instance.ReportScore(m_recordMax, "YOUR_LEADERBOARD_ID",
                    (bool success) => { });
                SceneManager.LoadScene(3);
                m_cont = 0;
            }
        }
    }
    #endregion

    public void SalirGame()
    {
        Application.Quit();
    }
}
