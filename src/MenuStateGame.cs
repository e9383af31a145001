/*
 * Drives a menu scene that shows saved results and moves between scenes. Start reads the best
 * score and level score from PlayerPrefs once. Update rereads the best time every frame and quits
 * on Escape. MenuInicio and Loading report the best score to the Google Play Games leaderboard
 * before loading scene 0 or 4; the other navigation methods just load a scene by build index.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuStateGame : MonoBehaviour
{
    [Space(5)]
    public Text m_textTimemax;
    [Space(5)]
    public Text m_textPuntosMax;
    [Space(5)]
    public Text m_textPuntosMaxInfo;
    [Space(5)]
    public Text m_textPuntosLevel;
    [Space(5)]
    public Text m_textImagenEffectsOn;

    private InterfacePrincipal m_script;
    public int m_puntosNivel;
    public int m_puntosTotales;
    public int m_vidasMenuGame;
    public float m_tiempoMax;
    public int m_imageeffects , m_activarfx = 1;
    // Start is called before the first frame update
    void Start()
    {  
        // Read once in Start, so these texts do not follow later changes to PlayerPrefs during the
        // scene.
        m_puntosTotales = PlayerPrefs.GetInt("PrefsPuntosMax");
        m_textPuntosMax.text = m_puntosTotales.ToString();

        m_puntosNivel = PlayerPrefs.GetInt("PrefsPuntosLevel");
        m_textPuntosLevel.text = m_puntosNivel.ToString();
        m_textPuntosMaxInfo.text = m_puntosTotales.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        CalculoTiempo();
        //Salida escape/volver juego movil
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (Input.backButtonLeavesApp)
        {
            Application.Quit();
        }
    }
    public void CalculoTiempo()
    {
        m_tiempoMax = PlayerPrefs.GetFloat("PrefsTimeMax");
        // Floors rather than rounds, so a stored 59.9 displays as 59.
        int tiemporound = Mathf.FloorToInt(m_tiempoMax);
        m_textTimemax.text = tiemporound.ToString();
    }

    #region NAVEGAR SCENES GAME
    public void MenuInicio()
    {
        PlayGamesPlatform.Instance.ReportScore(m_puntosTotales, "YOUR_LEADERBOARD_ID",
         (bool success) => { }); 
        SceneManager.LoadScene(0);
    }
    
    public void LevelGame()
    {
        
        SceneManager.LoadScene(1);
    }

    public void MenuInfo()
    {
        SceneManager.LoadScene(2);
    }
    public void MenuOpciones()
    {
        SceneManager.LoadScene(3);
    }
    public void MenuPuntuacion()
    {
        SceneManager.LoadScene(4);
    }
    public void Loading()
    {
        PlayGamesPlatform.Instance.ReportScore(m_puntosTotales, "YOUR_LEADERBOARD_ID",
         (bool success) => { });
        SceneManager.LoadScene(4);
    }

   
    public void SalirGame()
    {
        Application.Quit();
    }

    #endregion

    #region FUNCIONES WEB
    public void WebLorraRia()
    {
        Application.OpenURL("https://www.studio.example");
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://www.studio.example/j/privacy");
    }
    #endregion

    #region MENU OPCIONES
    public void AudioGame(bool m_audio)
    {
        
    }

    public void VidasPlayer(int m_vidas)
    {
        
    }
    #endregion

    #region MENU PUNTUACION
    public void CargarPuntuaccionMax()
    {
        // Stores the best time last read by CalculoTiempo under PrefsSumaTime. It then replaces
        // the current scene with scene 5 and loads scene 6 additively on top of it without
        // blocking.
        PlayerPrefs.SetFloat("PrefsSumaTime", m_tiempoMax); //tiempo
        SceneManager.LoadScene(5);//tiempo
        SceneManager.LoadSceneAsync(6, LoadSceneMode.Additive);
    }


    public void ResetTodo()
    {        
        // The key is deleted right after, so GetInt calls return their default of 0 until a score
        // is saved again.
        PlayerPrefs.SetInt("PrefsPuntosMax", 0);
        PlayerPrefs.DeleteKey("PrefsPuntosMax");
    }
    #endregion

}
