// The build list: each scene built in code with the objects, tags, layers and inspector fields
// that its scripts read. No art: objects are empty but for their components.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Masks are built from these as 1 &lt;&lt; layer, so enemies give 1 &lt;&lt; 9 = 512 and
    /// buildings 1 &lt;&lt; 10 = 1024.
    /// </summary>
    public const int EnemyLayer = 9, BuildingLayer = 10;

    /// <summary>
    /// Reset clears the previous run (scene, log, prefs, time, held keys) before anything is built,
    /// and the stick is let go. The build list is registered again in index order, so index 0 is
    /// Presentacion, 1 Nivel, 2 MenuInfo, 3 MenuStateGame, 4 Carga, 5 MenuInicio and 6 Puntuacion.
    /// Scripts that load scenes by number depend on this order.
    /// </summary>
    public static void Start(int scene)
    {
        Engine.Reset();
        ETCInput.Stick(null, Vector3.zero);
        Engine.buildList.Clear();
        Engine.buildList.AddRange(new (string, Action)[]
        {
            ("Presentacion", Presentacion), ("Nivel", Nivel), ("MenuInfo", Info), ("MenuStateGame", StateGame),
            ("Carga", () => Obj("Carga").AddComponent<TransicionCarga>()), ("MenuInicio", Inicio), ("Puntuacion", Puntuacion),
        });
        Engine.Load(scene, false);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are taken relative to the parent. The
    /// object is activated or deactivated only after it is placed.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The setter runs right after AddComponent. Because Engine.Load builds the scene with loading
    /// set and Start only comes in a later Step, every field filled here is in place before the
    /// component's first Start.
    /// </summary>
    static T Add<T>(this GameObject g, Action<T> set = null) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// The layer falls back to 0 when none is given, so a tag alone also resets the layer.
    /// </summary>
    static GameObject Tagged(this GameObject g, string tag, int layer = 0)
    {
        g.tag = tag;
        g.layer = layer;
        return g;
    }

    static Text Texto(string name, GameObject parent = null) => Obj(name, parent: parent).AddComponent<Text>();
    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };
    static void Sound(GameObject g, AudioClip clip) => g.Add<AudioSource>(a => a.clip = clip);
    /// <summary>
    /// Makes a cube of side size. isTrigger lets Engine.Triggers report its overlaps as OnTrigger
    /// messages.
    /// </summary>
    static void Trigger(GameObject g, float size) => g.Add<BoxCollider>(b => { b.isTrigger = true; b.size = Vector3.one * size; });

    // An effect shown for a while, then hidden again.
    static GameObject Efecto(string name, GameObject parent, float seconds) =>
        Obj(name, parent: parent, active: false).Add<DestroyThisGameObject>(d => d.m_tempDestroyThisGameObject = seconds).gameObject;

    static void Presentacion()
    {
        Obj("Presentacion").AddComponent<PresentacionCargar>();
        var logo = Obj("Logo");
        // The Image is added inside the setter, that is after RamdonColor, and is handed to it as
        // m_logo.
        logo.Add<RamdonColor>(r => r.m_logo = logo.AddComponent<Image>());
    }

    static void Info() => Obj("MenuInfo").Add<MenuInfo>(m => m.m_textPuntosMax = Texto("PuntosMax"));

    static void StateGame() => Obj("MenuStateGame").Add<MenuStateGame>(m =>
    {
        m.m_textTimemax = Texto("TiempoMax");
        m.m_textPuntosMax = Texto("PuntosMax");
        m.m_textPuntosMaxInfo = Texto("PuntosMaxInfo");
        m.m_textPuntosLevel = Texto("PuntosNivel");
        m.m_textImagenEffectsOn = Texto("Efectos");
    });

    static void Inicio()
    {
        var menu = Obj("Menu");
        menu.AddComponent<MenuInicio>();
        menu.AddComponent<MainMenuEvents>();
        menu.AddComponent<QuitGame>();
        Obj("Disco").Add<RotarDisco>(r => r.m_speedZ = 90);
    }

    static void Puntuacion() => Obj("Puntuacion").Add<SumarPuntuacion>(s =>
    {
        s.m_maxpuntos = Texto("Puntos");
        s.m_inicio = Obj("Inicio");
        s.m_leves = Obj("Niveles");
    });

    /// <summary>
    /// Objects are created before the scripts that reference them: CameraTarget before the
    /// joystick, the HUD before PlayerHealt, the fxDamage and enemy prefabs before the spawner.
    /// </summary>
    static void Nivel()
    {
        // The camera starts at (0, 6, -8). That is CameraTarget at the origin plus the joystick's
        // followOffset, so ETCJoystick's first Update puts the camera where it already is.
        Obj("Main Camera", 0, 6, -8).Tagged("MainCamera").AddComponent<fxCamera>();
        var cameraTarget = Obj("CameraTarget").Tagged("CameraTarget");
        cameraTarget.AddComponent<Animator>();
        cameraTarget.AddComponent<HitCamera>();

        var hud = Obj("Interfaz").Tagged("interfaz");
        var estrella = Obj("Estrella", parent: hud);
        estrella.AddComponent<Animator>();
        hud.Add<InterfacePrincipal>(i =>
        {
            i.m_contenemy = Texto("Puntos", hud);
            i.m_vidasPlayer = Texto("Vidas", hud);
            i.m_crono = Obj("Crono", parent: hud).AddComponent<Image>();
            i.m_sumacrono = Texto("Tiempo", hud);
            i.m_sumatimer = Texto("Timer", hud);
            i.m_textRecord = Texto("Record", hud);
            i.m_estrella = estrella;
        });
        Sound(hud, Clip("vida", 1));
        hud.AddComponent<GameStates>();

        var player = Obj("Player", 0, 0, 5).Tagged("Player");
        player.Add<BoxCollider>(b => b.size = new Vector3(1, 2, 1));
        player.AddComponent<Animator>();
        var disparo = Clip("disparo", 0.3f);
        Sound(player, disparo);
        // The leading space in the name is what Program's stick command and
        // ETCInput.GetControlActivated match against. Find strips spaces, so typing MoverPlayer
        // still finds this object.
        var joystick = Obj(" MoverPlayer").Add<ETCJoystick>(j =>
        {
            j.target = player.transform;
            j.cameraLookAt = cameraTarget.transform;
            j.followOffset = new Vector3(0, 6, -8);
        });
        var boton = Obj("ButtonDisparo");
        // The panel starts inactive. It is only handed the shoot button and the joystick object.
        Obj("Panel", active: false).Add<OcultarBotones>(o =>
        {
            o.m_botonDisparo = boton;
            o.m_botonMovimiento = joystick.gameObject;
        });
        // Eight points, Punto0 to Punto7, placed along z at 0, -2, and so on down to -14.
        var puntos = Enumerable.Range(0, 8).Select(i => Obj("Punto" + i, 0, 0, -2 * i).transform).ToArray();
        player.Add<ControlPlayer>(c =>
        {
            c.m_autoFocus = 15;
            c.m_hitWater = Obj("Splash", parent: player, active: false);
            c.m_transformPuntos = puntos;
        });
        player.Add<ArmaDisparos>(a =>
        {
            a.m_joystick = joystick;
            a.m_weapon = Obj("Fogonazo", 0, 1, 1, player, false).Add<FxDisparo>().gameObject;
            // 1 << 9 = 512 limits the shot to the enemy layer.
            a.m_layer = 1 << EnemyLayer;
            a.m_distance = 30;
            a.m_camviarVelocidadPlayer = 6;
            a.m_audioShoot = disparo;
            a.m_restaVidasEnemy = 1;
        });
        player.Add<PlayerHealt>(p =>
        {
            p.m_fxataque = Efecto("Golpe", player, 1);
            p.m_fxdestruir = Obj("Muerte", parent: player, active: false);
            p.m_interface = hud;
            p.m_audioDamage = Clip("dolor", 0.5f);
        });
        player.Add<WallDetection>(w =>
        {
            w.m_myJoystick = joystick;
            w.m_layer = 1 << BuildingLayer;
            // ~0 sets every bit, so this mask takes in every layer.
            w.m_layerIgnorarRay = ~0;
            w.m_distanciaRay = 5;
        });
        Arma<DisparosMetra>("Metra", player, disparo, 2);
        Arma<DisparosPistola>("Pistola", player, disparo, 1);

        // The damage effect is built, then taken out of the scene by Engine.Asset so that it
        // serves only as a template. Its particles last 0.5 s.
        var fxDamage = Obj("FxDamage");
        fxDamage.Add<ParticleSystem>(p => p.duration = 0.5f);
        fxDamage.AddComponent<FxDamageEnemy>();
        Engine.Asset(fxDamage);
        var correr = new[] { "correr1", "correr2", "correr3" }.Select(n => new AnimationClip { name = n }).ToArray();
        // The first enemy, at (0, 0, 10), stays in the scene. The second is built at the origin
        // and then taken out as the prefab that the spawner copies. Both share the fxDamage
        // template and the three run clips.
        Enemigo(0, 10, fxDamage, correr);
        var prefab = Enemigo(0, 0, fxDamage, correr);
        Engine.Asset(prefab);

        // The spawner sits at x = 40 with a trigger cube of side 10. Its SpawnTarget, four units
        // further along x and z, starts inactive.
        var spawner = Obj("Spawner", 40, 0, 0);
        Trigger(spawner, 10);
        spawner.Add<SpawnsEnemy>(s =>
        {
            s.m_enemy = prefab;
            s.m_maxEnemys = 3;
            s.m_contadorMax = 5;
            s.m_disMax = 2;
            s.m_tiempoMax = 10;
            s.m_target = Obj("SpawnTarget", 44, 0, 4, active: false);
        });

        // The first bomb stays in the scene. The second gets a Rigidbody and becomes an asset, and
        // the pumpkin turret fires that Rigidbody as its bullet.
        Bomba(-5, 1, -5);
        var bala = Bomba(0, 0, 0);
        bala.AddComponent<Rigidbody>();
        Engine.Asset(bala);
        var calabaza = Obj("Calabaza", 20, 0, 30);
        calabaza.Add<CalabazaGiganteTorreta>(t =>
        {
            t.m_speed = 600;
            // The mouth is a child of the pumpkin at (0, 2, 1), so in world space it sits at (20,
            // 2, 31).
            t.m_target = Obj("Boca", 0, 2, 1, calabaza).transform;
            t.m_bullet = bala.GetComponent<Rigidbody>();
        });
        Obj("TargetPumpkin", 20, 0, 22).Tagged("TargetPumpkingBig");

        Moneda("Moneda", 10, 0, -10);
        var vida = Obj("VidaExtra", -10, 0, 0);
        Trigger(vida, 1);
        vida.AddComponent<Renderer>();
        Sound(vida, Clip("vida", 1));
        vida.AddComponent<StartVidasHero>();

        // The saucer hangs 10 units above its zone. The zone's trigger cube of side 10 at ground
        // level is what StateOvni reacts to.
        var ovni = Obj("Ovni", -30, 10, 0);
        ovni.AddComponent<lookCamera>();
        ovni.Add<RotarDisco>(r => r.m_speedY = 90);
        var zona = Obj("ZonaOvni", -30, 0, 0);
        Trigger(zona, 10);
        zona.Add<StateOvni>(s => s.m_ovni = ovni);

        // Putting the building on BuildingLayer makes it match WallDetection's mask 1 << 10 =
        // 1024. Its collider is a cube of side 4.
        Obj("Edificio", 5, 0, -20).Tagged("edificios", BuildingLayer).Add<BoxCollider>(b => b.size = Vector3.one * 4);
        var trueno = Obj("Trueno");
        Sound(trueno, Clip("trueno", 2));
        trueno.AddComponent<thuntherSound>();
    }

    // A launcher on the Player whose shots come from animation events.
    static void Arma<T>(string name, GameObject player, AudioClip clip, int damage) where T : MonoBehaviour, new()
    {
        var arma = Obj(name, 0, 1, 0, player);
        arma.AddComponent<Animator>();
        Sound(arma, clip);
        dynamic d = arma.AddComponent<T>();
        d.m_weapon = Obj("Fogonazo" + name, 0, 0, 1, arma, false);
        d.m_layer = (LayerMask)(1 << EnemyLayer);
        d.m_lanzador = arma;
        d.m_distance = 30f;
        d.m_audioShoot = clip;
        d.m_restaVidasEnemy = damage;
    }

    /// <summary>
    /// Every child that starts inactive is handed to EnemyHealt or MoveAgent by reference: Ataque,
    /// Explosion, Humo, MonedaEnemy and SplashEnemy. Engine.Copy points references inside a copy at
    /// the copy's own objects, so each spawned clone drives its own children, not the prefab's.
    /// </summary>
    static GameObject Enemigo(float x, float z, GameObject fxDamage, AnimationClip[] correr)
    {
        var enemy = Obj("Enemy", x, 0, z).Tagged("enemy", EnemyLayer);
        enemy.Add<CapsuleCollider>(c => c.height = 3);
        enemy.AddComponent<NavMeshAgent>();
        enemy.Add<Animator>(a => a.runtimeAnimatorController = new RuntimeAnimatorController { name = "enemy" });
        // The attack trigger sits one unit ahead of the enemy, with a side of 2.
        var ataque = Obj("Ataque", 0, 0, 1, enemy, false);
        Trigger(ataque, 2);
        ataque.AddComponent<AudioSource>();
        ataque.Add<AttackToPlayer>(a => a.m_audioDamage = Clip("golpe", 0.4f));
        enemy.Add<EnemyHealt>(h =>
        {
            h.m_maxHealt = 3;
            var explosion = Obj("Explosion", parent: enemy, active: false);
            explosion.Add<ParticleSystem>(p => p.duration = 5);
            explosion.AddComponent<CFX_AutoStopLoopedEffect>();
            explosion.AddComponent<CFX_Demo_Translate>();
            h.m_enemyExplosion = explosion;
            h.m_fxexplosion = Efecto("Humo", enemy, 1);
            h.m_timer = Moneda("MonedaEnemy", 0, 1, 0, enemy, false);
            h.m_Attack = ataque;
            h.m_fxTarget = Obj("Blanco", 0, 1, 0, enemy).transform;
            h.m_fxDamage = fxDamage;
            h.m_enemyActive = Obj("Cuerpo", parent: enemy);
        });
        enemy.Add<MoveAgent>(m =>
        {
            m.m_hitWater = Obj("SplashEnemy", parent: enemy, active: false);
            m.m_disEscucharPlayer = 20;
            m.m_disAtaque = 2;
            m.m_correr = correr;
        });
        return enemy;
    }

    static GameObject Bomba(float x, float y, float z)
    {
        var bomba = Obj("Bomba", x, y, z);
        Trigger(bomba, 1);
        var sonido = Clip("bomba", 1);
        Sound(bomba, sonido);
        // One clip serves both as the bomb's AudioSource clip and as the sound handed to
        // DestroyObjectColision.
        bomba.Add<DestroyObjectColision>(d =>
        {
            d.m_fxExplosion = Obj("ExplosionBomba", parent: bomba, active: false);
            d.m_audioDamage = sonido;
        });
        return bomba;
    }

    /// <summary>
    /// The parent and active arguments let the same coin be built loose in the level or as an
    /// inactive child of an enemy.
    /// </summary>
    static GameObject Moneda(string name, float x, float y, float z, GameObject parent = null, bool active = true)
    {
        var moneda = Obj(name, x, y, z, parent, active);
        Trigger(moneda, 1);
        moneda.AddComponent<Rigidbody>();
        moneda.AddComponent<Renderer>();
        Sound(moneda, Clip("moneda", 0.5f));
        moneda.AddComponent<LanzarMonedas>();
        return moneda;
    }
}
