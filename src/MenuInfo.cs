/*
 * Info screen: shows the saved best score, returns to scene 0, opens two web pages and can reset
 * the best score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuInfo : MonoBehaviour
{
    [Space(5)]
    public Text m_textPuntosMax;

    private int m_puntosMaximos;

    // Start is called before the first frame update
    void Start()
    {
        // Read once; a missing key yields 0.
        m_puntosMaximos = PlayerPrefs.GetInt("PrefsPuntosMax");
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn each frame from the field, so ResetPuntosMaximos shows 0 at once without
        // rereading PlayerPrefs.
        m_textPuntosMax.text = "Best Score : " + m_puntosMaximos.ToString();
    }

    public void MenuInicio()
    {
        SceneManager.LoadScene(0);
    }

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

    #region RESET PUNTOS MAXIMOS
    public void ResetPuntosMaximos()
    {
        m_puntosMaximos = 0;
        PlayerPrefs.SetInt("PrefsPuntosMax", m_puntosMaximos);
    }
    #endregion
}
