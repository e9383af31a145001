/*
 * Play tests for the rules inside the level scene (scene 1): lives and the countdown ending the
 * run, extra lives from kills, mute, pause, enemy spawning and enemy senses. Besides scripted
 * commands they read and set Hud.m_sumaTime directly, move objects with Place, and count clones
 * with Count.
 */
using UnityEngine;
using Xunit;
using static Game;

// The rules that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void LivesOrTimeAtZeroEndTheRunFiveSecondsLater()
    {
        Start(1);
        // Losing 15 lives shows 0 and also drops the timer to 0.
        Run("send Interfaz RestarVidas 15", "wait 0.02");
        Assert.Equal("0", Text("Vidas"));
        Assert.Equal(0, Hud.m_sumaTime);
        // The run ends 5 s later: nothing at 4.9 s, then at 5.0 s a score of 0 is reported and
        // scene 3 loads.
        Run("wait 4.9");
        Assert.False(Logged("load scene 3"));
        Run("wait 0.1");
        Assert.True(Logged("report 0 to") && Logged("load scene 3 MenuStateGame"));
        Start(1);
        // With one second left, the clock hits 0 after about 1 s and the scene loads about 5 s
        // after that, so 5.9 s is too early and 6.1 s is enough.
        Hud.m_sumaTime = 1;
        Run("wait 5.9");
        Assert.Equal("0", Text("Tiempo"));
        Assert.False(Logged("load scene 3"));
        Run("wait 0.2");
        Assert.True(Logged("load scene 3"));
    }

    [Fact]
    public void TenKillsGiveALifeAndTheCountStartsAgain()
    {
        Start(1);
        // Lives start at 10, so nine kills change nothing and the tenth gives 11 with a sound and
        // the star animation.
        for (int i = 0; i < 9; i++) Run("send Interfaz SumaVidas");
        Run("wait 0.05");
        Assert.Equal("10", Text("Vidas"));
        Run("send Interfaz SumaVidas", "wait 0.05");
        Assert.Equal("11", Text("Vidas"));
        Assert.True(Get<AudioSource>("Interfaz").isPlaying && Get<Animator>("Estrella").GetBool("rotarestrella"));
        for (int i = 0; i < 9; i++) Run("send Interfaz SumaVidas");
        Run("wait 0.05");
        Assert.Equal("11", Text("Vidas"));
        // Kills 11 to 19 give nothing, kill 20 gives 12, and kill 21 already counts toward the
        // next life, so nine more make 10 and give 13.
        Run("send Interfaz SumaVidas", "send Interfaz SumaVidas", "wait 0.05");
        Assert.Equal("12", Text("Vidas"));
        for (int i = 0; i < 9; i++) Run("send Interfaz SumaVidas");
        Run("wait 0.05");
        Assert.Equal("13", Text("Vidas"));
    }

    [Fact]
    public void MuteTogglesEveryVolume()
    {
        Start(1);
        Run("send Interfaz MuteAudio", "wait 0.02");
        // The first toggle sets every AudioSource to volume 0 and the second sets each back to 1.
        Assert.All((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.Equal(0, a.volume));
        Run("send Interfaz MuteAudio", "wait 0.02");
        Assert.All((AudioSource[])Object.FindObjectsOfType(typeof(AudioSource)), a => Assert.Equal(1, a.volume));
    }

    [Fact]
    public void PauseFreezesTheCountdown()
    {
        Start(1);
        // While paused the clock stays at 60 for 2 s; after resuming, one second brings it to 59,
        // checked to one decimal place.
        Run("send Interfaz OptionsMenuPauseOn", "wait 2");
        Assert.Equal(60, Hud.m_sumaTime);
        Run("send Interfaz OptionsMenuPauseOff", "wait 1");
        Assert.Equal(59, Hud.m_sumaTime, 1);
    }

    [Fact]
    public void SpawnerStopsAtItsCapStartsANewWaveAndNeedsDistance()
    {
        Start(1);
        // With the player at z 1 the spawn point stays off; at z 3 it runs.
        Run("wait 0.05", "move Player 40 0 1", "wait 0.1");
        Assert.False(Find("SpawnTarget").activeSelf);
        Run("move Player 40 0 3", "wait 16");
        // Three enemies appear by 16 s and the count holds at that cap through 24 s; a fourth
        // comes by 31 s as a new wave starts.
        Assert.Equal(3, Count("Enemy(Clone)"));
        Run("wait 8");
        Assert.Equal(3, Count("Enemy(Clone)"));
        Run("wait 7");
        Assert.Equal(4, Count("Enemy(Clone)"));
    }

    [Fact]
    public void EnemyViewHearingAndAttackRanges()
    {
        Start(1);
        // At 60 units the enemy idles with its agent stopped.
        Run("wait 0.05", "move Enemy 0 0 0", "move Player 0 0 -60", "wait 0.05");
        var enemy = Find("Enemy");
        var anim = enemy.GetComponent<Animator>();
        Assert.True(anim.GetBool("IdleEnemy") && enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
        // At 25 units it leaves idle but keeps facing along z; at 10 units it turns toward the
        // player on +x.
        Run("move Player 25 0 0", "wait 0.05");
        Assert.False(anim.GetBool("IdleEnemy"));
        Assert.True(System.Math.Abs(enemy.transform.forward.x) < 0.1f);
        Run("move Player 10 0 0", "wait 0.05");
        Assert.True(enemy.transform.forward.x > 0.9f);
        Assert.False(anim.GetBool("Atackenemy"));
        // At 1.5 units it attacks, and once a 10-life loss ends the run it returns to idle within
        // 0.5 s.
        Place("Player", enemy.transform.position + Vector3.right * 1.5f);
        Run("wait 0.05");
        Assert.True(anim.GetBool("Atackenemy"));
        Run("send Interfaz RestarVidas 10", "wait 0.5");
        Assert.True(anim.GetBool("IdleEnemy") && !anim.GetBool("Atackenemy"));
    }
}
