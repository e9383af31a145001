/*
 * Each test starts a scene, mostly scene 1, feeds Run command lines such as wait, move, send,
 * press, release, stick, key and active, then asserts on which objects are active, component
 * state, UI text, PlayerPrefs and the engine log. A wait advances the scene by its seconds, so
 * short waits give scripts time to react before the checks. Several tests call Start again to try
 * another case in the same test.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Game;

// One test for each job of the level.
public class LevelTests
{
    [Fact]
    public void FireButtonHitsTheEnemyAheadOncePerShotSound()
    {
        Start(1);
        // One shot must leave the Enemy's m_maxHealt at 2, with the FxDamage clone appearing
        // within 0.2 units of Blanco.
        Run("wait 0.05", "move Player 0 0 0", "press ButtonDisparo", "wait 0.05");
        Assert.Equal(2, Get<EnemyHealt>("Enemy").m_maxHealt);
        Assert.True(Vector3.Distance(Find("FxDamage(Clone)").transform.position, Find("Blanco").transform.position) < 0.2f);
        Assert.True(Get<AudioSource>("Player").isPlaying);
        Assert.True(Find("Fogonazo").activeSelf);
        Assert.True(Get<Animator>("Player").GetBool("Shooting"));
        // Pressing again while the button is still held must not fire a second time, so m_maxHealt
        // stays 2; only release clears Shooting and hides Fogonazo.
        Run("press ButtonDisparo", "wait 0.05");
        Assert.Equal(2, Get<EnemyHealt>("Enemy").m_maxHealt);
        Run("release ButtonDisparo", "wait 0.05");
        Assert.False(Get<Animator>("Player").GetBool("Shooting"));
        Assert.False(Find("Fogonazo").activeSelf);
    }

    [Fact]
    public void WeaponAnimationEventsShootAndStop()
    {
        Start(1);
        // ShooterStar and ShooterStop are sent directly as messages; each weapon has its own
        // Fogonazo object, Animator flag and sound, and m_maxHealt reads 1 after Metra and 0 after
        // Pistola.
        Run("wait 0.05", "move Player 0 0 0", "send Metra ShooterStar");
        Assert.Equal(1, Get<EnemyHealt>("Enemy").m_maxHealt);
        Assert.True(Find("FogonazoMetra").activeSelf && Get<Animator>("Metra").GetBool("Shooting"));
        Assert.True(Get<AudioSource>("Metra").isPlaying);
        Run("send Metra ShooterStop", "send Pistola ShooterStar");
        Assert.False(Find("FogonazoMetra").activeSelf || Get<Animator>("Metra").GetBool("Shooting"));
        Assert.Equal(0, Get<EnemyHealt>("Enemy").m_maxHealt);
        Assert.True(Find("FogonazoPistola").activeSelf && Get<Animator>("Pistola").GetBool("Shooting"));
        Run("send Pistola ShooterStop");
        Assert.False(Find("FogonazoPistola").activeSelf || Get<Animator>("Pistola").GetBool("Shooting"));
    }

    [Fact]
    public void EnemyDiesWithAPointAKillAndItsEffects()
    {
        Start(1);
        Run("wait 0.05", "send Enemy AtackEnemyOn");
        Assert.True(Find("Ataque").activeSelf);
        Run("send Enemy AtackEnemyOff");
        Assert.False(Find("Ataque").activeSelf);
        for (int i = 0; i < 9; i++) Run("send Interfaz SumaVidas");
        var enemy = Find("Enemy");
        var health = enemy.GetComponent<EnemyHealt>();
        Run("send Enemy Damage 3", "wait 0.05");
        // Even after the nine SumaVidas calls, Vidas must read 11 once the Enemy dies, and a score
        // of 1 shows padded to three characters.
        Assert.Equal("  1", Text("Puntos"));
        Assert.Equal("11", Text("Vidas"));
        // The three effects must be active and unparented while the Enemy is still there, with
        // m_enemyActive, its collider and its NavMeshAgent off until it is gone 0.3 seconds later.
        foreach (var fx in new[] { health.m_enemyExplosion, health.m_fxexplosion, health.m_timer })
            Assert.True(fx.activeSelf && fx.transform.parent == null);
        Assert.False(health.m_enemyActive.activeSelf);
        Assert.False(enemy.GetComponent<CapsuleCollider>().enabled || enemy.GetComponent<NavMeshAgent>().enabled);
        Run("wait 0.3");
        Assert.Null(Find("Enemy"));
    }

    [Fact]
    public void EnemyChasesThePlayerWithARunClip()
    {
        Start(1);
        Run("wait 0.05", "move Player 0 0 0", "wait 0.5");
        var enemy = Find("Enemy");
        Assert.False(enemy.GetComponent<Animator>().GetBool("IdleEnemy"));
        Assert.True(enemy.transform.position.z < 9);
        Assert.True(Find("SplashEnemy").activeSelf);
        // The runtime controller must be an AnimatorOverrideController whose walk1_enemy slot
        // holds one of MoveAgent's m_correr clips.
        var clip = ((AnimatorOverrideController)enemy.GetComponent<Animator>().runtimeAnimatorController)["walk1_enemy"];
        Assert.Contains(clip, enemy.GetComponent<MoveAgent>().m_correr);
    }

    [Fact]
    public void EnemyAttackCostsLivesAndShakesTheCamera()
    {
        Start(1);
        Run("wait 0.05", "move Enemy 0 0 0", "move Player 0 0 -50", "send Enemy AtackEnemyOn", "wait 0.05");
        Place("Player", Find("Ataque").transform.position);
        Run("wait 0.05");
        // Lives start at 10, so the range 8 to 9 accepts one or two hits once the Player is placed
        // on Ataque for the 0.05 second wait.
        Assert.InRange(Hud.m_sumaVidas, 8, 9);
        Assert.True(Get<AudioSource>("Ataque").isPlaying);
        Assert.True(Get<Animator>("Player").GetBool("damage") && Find("Golpe").activeSelf);
        Assert.True(Get<Animator>("CameraTarget").GetBool("hitcamera"));
        Assert.True(Get<Animator>("Estrella").GetBool("rotarestrella"));
    }

    [Fact]
    public void PlayerSpawnsRunsWithTheStickAndFacesEnemies()
    {
        Start(1);
        Run("wait 0.05");
        var player = Find("Player").transform;
        Assert.Contains(player.position, Enumerable.Range(0, 8).Select(i => Find("Punto" + i).transform.position));
        float z = player.position.z;
        Run("stick up", "wait 0.5");
        Assert.Equal(0.2f, Get<Animator>("Player").GetFloat("speed"));
        Assert.True(Find("Splash").activeSelf);
        // Half a second of stick up must move the Player 3 units in z, about 6 units per second,
        // compared to one decimal place.
        Assert.Equal(z + 3, player.position.z, 1);
        Run("stick off", "wait 0.05");
        Assert.Equal(0f, Get<Animator>("Player").GetFloat("speed"));
        Run("send Player IdlePlyer");
        Assert.False(Find("Splash").activeSelf);
        Run("move Player 0 0 0", "move Enemy 5 0 0", "send Player OrientarPlayerOn", "wait 0.05");
        Assert.True(player.forward.x > 0.9f);
        // With OrientarPlayerOff sent before the Enemy moves to -x, the Player must keep facing
        // +x.
        Run("send Player OrientarPlayerOff", "move Enemy -5 0 0", "wait 0.05");
        Assert.True(player.forward.x > 0.9f);
    }

    [Fact]
    public void PlayerDiesWhenTheLivesRunOut()
    {
        Start(1);
        Run("wait 0.05", "send Player AudioDamage");
        Assert.Equal("dolor", Get<AudioSource>("Player").clip.name);
        Assert.True(Get<AudioSource>("Player").isPlaying);
        // RestarVidas 10 takes all 10 starting lives, which must bring up Muerte unparented and
        // remove the Player 0.3 seconds later.
        Run("send Interfaz RestarVidas 10", "wait 0.05");
        Assert.True(Find("Muerte").activeSelf && Find("Muerte").transform.parent == null);
        Run("wait 0.3");
        Assert.Null(Find("Player"));
    }

    [Fact]
    public void HudShowsTheRunAndItsButtonsWork()
    {
        Start(1);
        Run("send Interfaz SumaPuntos 2", "wait 1");
        Assert.Equal(new[] { "  2", "10", "59", "Best Score: 2" }, new[] { "Puntos", "Vidas", "Tiempo", "Record" }.Select(Text));
        // After one second Tiempo reads 59 while Crono is 0.9 full, checked to two decimals.
        Assert.Equal(0.9f, Get<UnityEngine.UI.Image>("Crono").fillAmount, 2);
        Run("send Interfaz MenuInicio", "wait 0.02");
        // MenuInicio must report the score of 2 and load scene 0; both are matched by the start of
        // a log line.
        Assert.True(Logged("report 2 to") && Logged("load scene 0"));
        Start(1);
        Run("send Interfaz SalirGame");
        Assert.True(Engine.quit);
        Start(1);
        Run("key escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameStatesKeepsTheLevelScoreAndNeverLowersTheBest()
    {
        Start(1);
        Run("send Interfaz SumaPuntos 4", "wait 0.05");
        Assert.Equal(4, PlayerPrefs.GetInt("PrefsPuntosLevel"));
        Assert.Equal(4, PlayerPrefs.GetInt("PrefsPuntosMax"));
        Start(1);
        // PlayerPrefs is static, so the best of 50 set before the run is what the level reads, and
        // scoring 4 must leave it at 50.
        PlayerPrefs.SetInt("PrefsPuntosMax", 50);
        Run("send Interfaz SumaPuntos 4", "wait 0.05");
        Assert.Equal(50, PlayerPrefs.GetInt("PrefsPuntosMax"));
    }

    [Fact]
    public void SpawnerSendsEnemiesWhileThePlayerStaysInside()
    {
        Start(1);
        Run("wait 0.05", "move Player 40 0 3", "wait 0.1");
        Assert.True(Find("SpawnTarget").activeSelf);
        Assert.Equal(0, Count("Enemy(Clone)"));
        // No clone exists 0.1 seconds after the Player enters at (40, 0, 3), and exactly one
        // exists after 5 more seconds.
        Run("wait 5");
        Assert.Equal(1, Count("Enemy(Clone)"));
        Run("move Player 0 0 -30", "wait 0.05");
        Assert.False(Find("SpawnTarget").activeSelf);
        Assert.Equal(0, Get<SpawnsEnemy>("Spawner").m_contEnemmy);
    }

    [Fact]
    public void BombExplodesAfterThreeSecondsLowOrOnThePlayer()
    {
        Start(1);
        Run("wait 2.9");
        // The bomb must not have gone off at 2.9 seconds but must have by 3.1, and it must be
        // removed half a second later.
        Assert.False(Find("ExplosionBomba").activeSelf);
        Run("wait 0.2");
        Assert.True(Find("ExplosionBomba").activeSelf && Find("ExplosionBomba").transform.parent == null);
        Run("wait 0.5");
        Assert.Null(Find("Bomba"));
        Start(1);
        // Moved low to (-5, 0, -5), the Bomba explodes with lives kept at 10; the third case puts
        // the Player at (-5, 1, -5), which costs one life.
        Run("wait 0.05", "move Bomba -5 0 -5", "wait 0.05");
        Assert.True(Find("ExplosionBomba").activeSelf);
        Assert.Equal(10, Hud.m_sumaVidas);
        Start(1);
        Run("wait 0.05", "move Player -5 1 -5", "wait 0.05");
        Assert.True(Find("ExplosionBomba").activeSelf);
        Assert.Equal(9, Hud.m_sumaVidas);
        Assert.True(Get<AudioSource>("Bomba").isPlaying && Get<Animator>("Player").GetBool("damage"));
    }

    [Fact]
    public void TurretFacesItsTargetAndFiresOnTheThirdCount()
    {
        Start(1);
        // Two counts must only turn the Calabaza toward -z; the third fires a Bomba clone moving
        // faster than 5 toward -z and resets m_contar to 0.
        Run("wait 0.05", "send Calabaza ContAnimacion", "send Calabaza ContAnimacion", "wait 0.05");
        Assert.True(Find("Calabaza").transform.forward.z < -0.99f);
        Assert.Null(Find("Bomba(Clone)"));
        Run("send Calabaza ContAnimacion", "wait 0.05");
        Assert.True(Find("Bomba(Clone)").GetComponent<Rigidbody>().velocity.z < -5);
        Assert.Equal(0, Get<CalabazaGiganteTorreta>("Calabaza").m_contar);
        Run("move TargetPumpkin 20 0 50", "wait 0.05");
        Assert.True(Find("Calabaza").transform.forward.z < -0.99f);
    }

    [Fact]
    public void CoinThrownUpAddsTimeWhenTouched()
    {
        Start(1);
        Run("wait 0.2");
        var coin = Find("Moneda");
        Assert.True(coin.transform.position.y > 0.5f);
        float time = Hud.m_sumaTime;
        Place("Player", coin.transform.position);
        Run("wait 0.05");
        // Touching the coin adds 5 to m_sumaTime; the lower bound of 4.9 allows for the clock
        // running down during the 0.05 second wait.
        Assert.InRange(Hud.m_sumaTime, time + 4.9f, time + 5);
        Assert.True(coin.GetComponent<AudioSource>().isPlaying);
        Assert.False(coin.GetComponent<Renderer>().enabled);
        Run("wait 0.3");
        Assert.Null(Find("Moneda"));
    }

    [Fact]
    public void StarTouchedAddsALife()
    {
        Start(1);
        // Moving the Player to (-10, 0, 0) reaches VidaExtra and lifts Vidas from 10 to 11;
        // VidaExtra must be gone within 0.7 seconds.
        Run("wait 0.05", "move Player -10 0 0", "wait 0.05");
        Assert.Equal("11", Text("Vidas"));
        Assert.True(Get<AudioSource>("VidaExtra").isPlaying);
        Run("wait 0.7");
        Assert.Null(Find("VidaExtra"));
    }

    [Fact]
    public void UfoShowsWhileThePlayerIsInItsZone()
    {
        Start(1);
        Run("wait 0.05");
        Assert.False(Find("Ovni").activeSelf);
        // Ovni is active only while the Player stands at (-30, 0, 0), inside its zone, and it
        // hides again at the origin.
        Run("move Player -30 0 0", "wait 0.05");
        Assert.True(Find("Ovni").activeSelf);
        Run("move Player 0 0 0", "wait 0.05");
        Assert.False(Find("Ovni").activeSelf);
    }

    [Fact]
    public void CameraComesCloseFacingABuilding()
    {
        Start(1);
        var joystick = Get<ETCJoystick>("MoverPlayer");
        Run("wait 0.05", "move Player 5 0 -25", "wait 0.05");
        // Vector3 has no Equals override in the stub, so the offsets are compared field by field
        // and must match exactly: (0, 6, -1) at (5, 0, -25) and (0, 6, -8) at (-10, 0, -3).
        Assert.Equal(new Vector3(0, 6, -1), joystick.followOffset);
        Run("move Player -10 0 -3", "wait 0.05");
        Assert.Equal(new Vector3(0, 6, -8), joystick.followOffset);
    }

    [Fact]
    public void PanelHidesThePlayerButtons()
    {
        Start(1);
        Run("wait 0.05", "active Panel true");
        Assert.False(Find("ButtonDisparo").activeSelf || Find("MoverPlayer").activeSelf);
        Run("active Panel false");
        Assert.True(Find("ButtonDisparo").activeSelf && Find("MoverPlayer").activeSelf);
    }

    [Fact]
    public void EffectsEndThemselves()
    {
        Start(1);
        Run("wait 0.05", "move Player 0 0 0", "press ButtonDisparo", "wait 0.25");
        // With the button still held, Fogonazo must be off by 0.25 seconds, while the FxDamage
        // clone lasts past that and is gone 0.5 seconds later.
        Assert.False(Find("Fogonazo").activeSelf);
        Assert.NotNull(Find("FxDamage(Clone)"));
        Run("wait 0.5");
        Assert.Null(Find("FxDamage(Clone)"));
        var health = Get<EnemyHealt>("Enemy");
        Run("send Enemy Damage 5", "wait 0.05");
        var particles = health.m_enemyExplosion.GetComponent<ParticleSystem>();
        var translate = health.m_enemyExplosion.GetComponent<CFX_Demo_Translate>();
        // After Damage 5, the explosion particles, CFX_Demo_Translate and m_fxexplosion must all
        // run at first and all have stopped within 2.5 seconds.
        Assert.True(particles.IsAlive() && translate.enabled && health.m_fxexplosion.activeSelf);
        Run("wait 2.5");
        Assert.False(particles.IsAlive() || translate.enabled || health.m_fxexplosion.activeSelf);
    }

    [Fact]
    public void DecorationsMoveAndSound()
    {
        Start(1);
        Run("wait 0.05", "move Player -30 0 0", "wait 1", "send Trueno SuondThunther");
        var ovni = Find("Ovni").transform;
        var toCamera = (Find("MainCamera").transform.position - ovni.position).normalized;
        // Ovni's forward must point within 0.1 of the direction to MainCamera, while the camera
        // keeps facing +z.
        Assert.True((ovni.forward - toCamera).magnitude < 0.1f);
        Assert.True((Find("MainCamera").transform.forward - Vector3.forward).magnitude < 0.01f);
        Assert.True(Get<AudioSource>("Trueno").isPlaying);
        Start(5);
        Run("wait 1");
        // After a second in scene 5 the Disco's up must point almost along -x, and in scene 0 the
        // Logo color must have left white within 0.9 seconds.
        Assert.True(Find("Disco").transform.up.x < -0.99f);
        Start(0);
        Run("wait 0.9");
        Assert.NotEqual(Color.white, Get<UnityEngine.UI.Image>("Logo").color);
    }
}
