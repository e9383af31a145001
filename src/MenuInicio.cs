using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicio : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    #region SALIR JUEGO
    public void SalirJuego()
    {
        Application.Quit();
    }
    #endregion

    #region START GAME
    /// <summary>
    /// The scene indices follow the build settings order. Changing that order changes which scene
    /// each button opens.
    /// </summary>
    public void StartGame()
    {
        SceneManager.LoadScene(4);
    }
    #endregion

    #region PUNTUAR PLAY STORE
    public void PuntuarPlayStore()
    {
        // url para google play
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.LorraRia.PumpkinsAlienShooter");
    }
    #endregion

    #region MENU SCENE INFOR
    /// <summary>
    /// Scene 2 is also loaded by MenuStateGame.MenuInfo.
    /// </summary>
    public void MenuInfo()
    {
        SceneManager.LoadScene(2);
    }
    #endregion
}
