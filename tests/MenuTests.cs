/*
 * Scripted play tests for the menu scenes: each test opens a scene by index with Start, drives it
 * with Run commands (wait, send, key), then checks the shared Engine log, PlayerPrefs and
 * on-screen text. Send commands call a named method on a named object, and most tests add a short
 * wait so the call's effects show up before the asserts. The log is never cleared between Run
 * calls inside a test, except by GameOverScreen.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Game;

// One test for each job of the menus.
public class MenuTests
{
    [Fact]
    public void SplashReachesTheMenuAndLoadingReachesTheLevel()
    {
        // The splash scene must load scene 5 after 7.95 s but before 8.05 s, so the two waits
        // bracket that threshold from both sides.
        Start(0);
        Run("wait 7.95");
        Assert.False(Logged("load scene 5"));
        Run("wait 0.1");
        Assert.True(Logged("load scene 5 MenuInicio"));
        // Scene 4 moves on to scene 1 within one 0.02 s wait.
        Start(4);
        Run("wait 0.02");
        Assert.True(Logged("load scene 1 Nivel"));
    }

    /// <summary>
    /// Each row pairs one input with a log line it must produce; the escape key quits just as the
    /// two quit buttons do.
    /// </summary>
    [Theory]
    [InlineData("send Menu StartGame", "load scene 4")]
    [InlineData("send Menu MenuInfo", "load scene 2")]
    [InlineData("send Menu NivelInicio", "load scene 1")]
    [InlineData("send Menu PuntuarPlayStore", "open https://play.google.com/store/apps/details?id=")]
    [InlineData("send Menu SalirJuego", "quit")]
    [InlineData("send Menu Quit", "quit")]
    [InlineData("key escape", "quit")]
    public void StartMenuButtons(string command, string line)
    {
        Start(5);
        Run(command, "wait 0.02");
        Assert.True(Logged(line));
    }

    [Fact]
    public void PlayGamesMenuSignsInReportsAndResetsTheBest()
    {
        Start(5);
        // The best score is stored after the scene opens but before its first wait, so sign-in and
        // reporting see 42.
        PlayerPrefs.SetInt("PrefsPuntosMax", 42);
        Run("wait 0.02");
        Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
        Run("send Menu RecargarPuntuacion", "send Menu ShowLeaderboards");
        Assert.True(Logged("report 42 to YOUR_LEADERBOARD_ID: sent") && Logged("leaderboard YOUR_LEADERBOARD_ID"));
        // Resetting leaves the key at 0 rather than deleting it: the -1 default would show through
        // if it were removed, and the next reload reports 0.
        Run("send Menu ResetPuntosMax", "send Menu RecargarPuntuacion");
        Assert.Equal(0, PlayerPrefs.GetInt("PrefsPuntosMax", -1));
        Assert.True(Logged("report 0 to"));
    }

    [Fact]
    public void InfoShowsResetsAndOpensPages()
    {
        Start(2);
        PlayerPrefs.SetInt("PrefsPuntosMax", 7);
        Run("wait 0.02");
        // The label shows the stored best as "Best Score : N"; after the reset it reads 0 and the
        // key itself holds 0.
        Assert.Equal("Best Score : 7", Text("PuntosMax"));
        Run("send MenuInfo ResetPuntosMaximos", "wait 0.02");
        Assert.Equal("Best Score : 0", Text("PuntosMax"));
        Assert.Equal(0, PlayerPrefs.GetInt("PrefsPuntosMax", -1));
        Run("send MenuInfo WebLorraRia", "send MenuInfo PrivacyPolicy", "send MenuInfo MenuInicio", "wait 0.02");
        Assert.Contains("open https://www.studio.example", Engine.log);
        Assert.Contains("open https://www.studio.example/j/privacy", Engine.log);
        Assert.True(Logged("load scene 0"));
    }

    /// <summary>
    /// Sets up the game-over scene with a best of 9, a level score of 4 and a best time of 59.9,
    /// then clears the log so later checks only see what the test's own commands produce.
    /// </summary>
    static void GameOverScreen()
    {
        Start(3);
        PlayerPrefs.SetInt("PrefsPuntosMax", 9);
        PlayerPrefs.SetInt("PrefsPuntosLevel", 4);
        PlayerPrefs.SetFloat("PrefsTimeMax", 59.9f);
        Run("wait 0.02");
        Engine.log.Clear();
    }

    [Fact]
    public void GameOverScreenShowsTheScores()
    {
        GameOverScreen();
        // The best time 59.9 is shown as "59", so it is cut to a whole number rather than rounded
        // to 60.
        Assert.Equal(new[] { "59", "9", "9", "4" }, new[] { "TiempoMax", "PuntosMax", "PuntosMaxInfo", "PuntosNivel" }.Select(Text));
        Run("send MenuStateGame WebLorraRia", "send MenuStateGame PrivacyPolicy", "send MenuStateGame ResetTodo");
        Assert.Contains("open https://www.studio.example", Engine.log);
        Assert.Contains("open https://www.studio.example/j/privacy", Engine.log);
        // ResetTodo deletes the best-score key, unlike the Info reset that sets it to 0, so the -1
        // default comes back.
        Assert.Equal(-1, PlayerPrefs.GetInt("PrefsPuntosMax", -1));
        // The scene is rebuilt because ResetTodo wiped the stored values.
        GameOverScreen();
        Run("send MenuStateGame CargarPuntuaccionMax", "wait 0.02");
        // CargarPuntuaccionMax copies the best time 59.9 into PrefsSumaTime, and the next scene
        // holds both a Menu and a Puntuacion object.
        Assert.Equal(59.9f, PlayerPrefs.GetFloat("PrefsSumaTime"));
        Assert.True(Find("Menu") != null && Find("Puntuacion") != null);
    }

    /// <summary>
    /// Loading and MenuInicio each appear twice, once for the report of the best score 9 and once
    /// for the scene load, so one press does both.
    /// </summary>
    [Theory]
    [InlineData("send MenuStateGame LevelGame", "load scene 1")]
    [InlineData("send MenuStateGame MenuInfo", "load scene 2")]
    [InlineData("send MenuStateGame MenuOpciones", "load scene 3")]
    [InlineData("send MenuStateGame MenuPuntuacion", "load scene 4")]
    [InlineData("send MenuStateGame Loading", "report 9 to")]
    [InlineData("send MenuStateGame Loading", "load scene 4")]
    [InlineData("send MenuStateGame MenuInicio", "report 9 to")]
    [InlineData("send MenuStateGame MenuInicio", "load scene 0")]
    [InlineData("send MenuStateGame SalirGame", "quit")]
    [InlineData("key escape", "quit")]
    public void GameOverScreenButtons(string command, string line)
    {
        GameOverScreen();
        Run(command, "wait 0.02");
        Assert.True(Logged(line));
    }

    [Fact]
    public void ScoreCountsUpThenShowsItsButtons()
    {
        Start(6);
        PlayerPrefs.SetInt("ScoreGuardado", 12);
        Run("wait 0.02");
        // The score counts up instead of jumping: 5 after 0.02 s, the stored 12 by 0.07 s.
        Assert.Equal("5", Text("Puntos"));
        Run("wait 0.05");
        Assert.Equal("12", Text("Puntos"));
        Assert.False(Find("Inicio").activeSelf || Find("Niveles").activeSelf);
        // The two buttons stay hidden while it counts and appear within about 3 s more.
        Run("wait 3");
        Assert.True(Find("Inicio").activeSelf && Find("Niveles").activeSelf);
        Run("send Puntuacion RestarPuntos");
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreGuardado", -1));
    }
}
