/*
 * Builds the game's scenes in code. Register maps the names Splash, Menu and Escenario to builder
 * methods for Engine.Load, and on its first call also makes the level-button, enemy and planet
 * objects used as prefabs. Each builder runs while Engine.Load holds a fresh scene list, so every
 * object it makes joins that scene. It then wires the scripts to one another, to their sound
 * objects and to the panels they use. Make and Tappable create objects, Sound adds an audio child,
 * and Meter builds a fill meter.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The three scenes, built in code with the objects, names and Inspector values the scripts use,
/// and the prefabs they instantiate.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Prefab objects made once and handed to every later build of Menu and Escenario.
    /// </summary>
    static Button[] levelButtons;
    static GameObject[] enemies, planets, sidePlanets;

    public static void Register()
    {
        Engine.Scenes["Splash"] = Splash;
        Engine.Scenes["Menu"] = Menu;
        Engine.Scenes["Escenario"] = Escenario;
        // The builders are registered on every call, but the prefabs are made only on the first.
        // Engine.Start has just set the scene to null, so these objects join no scene. They are
        // never updated, listed by show or found by tap, and their scripts get no Awake, until
        // Instantiate copies them into the scene loaded at that moment.
        if (levelButtons != null) return;
        levelButtons = new Button[5];
        for (int i = 0; i < 5; i++)
        {
            // Each level button gets LockImage and Text children, and is named by its level, e.g.
            // BotonNivel3 for i = 2.
            var button = Make("BotonNivel" + (i + 1));
            Make("LockImage", button).AddComponent<Image>();
            Make("Text", button).AddComponent<Text>();
            levelButtons[i] = button.AddComponent<Button>();
            button.AddComponent<Image>();
            button.AddComponent<LevelButton>();
        }
        enemies = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            enemies[i] = Make("Enemigo" + (i + 1));
            // The ship's box is also 1.5 by 1.5 by 2, and the engine compares twice each centre
            // distance with the sum of the sizes. An enemy and the ship therefore touch when their
            // centres are under 1.5 apart in x and y and under 2 apart in z.
            enemies[i].AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 2);
            enemies[i].AddComponent<ObjetoGolpeado>();
            enemies[i].AddComponent<DestruyeObjetoT>();
        }
        planets = new GameObject[5];
        for (int i = 0; i < 5; i++) planets[i] = Make("p" + (i + 1));
        sidePlanets = new GameObject[7];
        for (int i = 0; i < 7; i++) sidePlanets[i] = Make("d" + (i + 1));
    }

    /// <summary>
    /// x, y and z are world coordinates, turned into a local offset after parenting. A child made
    /// with the defaults under a parent at (10, 0, 0) gets the offset (-10, 0, 0). SetActive runs
    /// last, and sends no Awake or OnEnable while Load is building, so scripts on inactive objects
    /// wait until the object is shown.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent?.transform, false);
        g.transform.position = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The Image is added before the Button because Button.image looks up an Image on the same
    /// object, which Splash relies on when it sets the sound sprite.
    /// </summary>
    static GameObject Tappable(string name, UnityAction onClick, GameObject parent = null, bool active = true)
    {
        var g = Make(name, parent, active);
        g.AddComponent<Image>();
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    /// <summary>
    /// The AudioSource sits on its own child object. A component's name is its object's name, so
    /// playing it prints that name, e.g. "sound click".
    /// </summary>
    static AudioSource Sound(string name, GameObject parent) => Make(name, parent).AddComponent<AudioSource>();

    static void Splash()
    {
        var splash = Make("Splash");
        var menu = splash.AddComponent<ControlMenuSplash>();
        splash.AddComponent<AdmobController>();
        splash.AddComponent<FacebookSDKController>();
        menu.click = Sound("click", splash);
        menu.spON = new Sprite { name = "sound_on" };
        menu.spOff = new Sprite { name = "sound_off" };
        Tappable("Jugar", menu.AbrirMenuJuego);
        Tappable("Opciones", menu.PulsarOpciones);
        // RateUs, Privacidad, Sonido and Salir start hidden, so tap cannot reach them until they
        // are activated. Salir and Opciones share the PulsarOpciones listener.
        menu.rateUs = Tappable("RateUs", menu.RateUs, null, false);
        menu.privacyPolicy = Tappable("Privacidad", menu.PoliticasPrivacidad, null, false);
        menu.audioSiNo = Tappable("Sonido", menu.OnOffPulsado, null, false);
        menu.audio_button = menu.audioSiNo.GetComponent<Button>();
        menu.audio_button.image.sprite = menu.spON;
        menu.botonExitSetting = Tappable("Salir", menu.PulsarOpciones, null, false);
    }

    static void Menu()
    {
        var manager = Make("LevelManager");
        var levels = manager.AddComponent<LevelManager>();
        var back = manager.AddComponent<ControlMenuMenu>();
        manager.AddComponent<CargarBanner>();
        levels.click = back.click = Sound("click", manager);
        levels.buttonPrefab1 = levelButtons[0];
        levels.buttonPrefab2 = levelButtons[1];
        levels.buttonPrefab3 = levelButtons[2];
        levels.buttonPrefab4 = levelButtons[3];
        levels.buttonPrefab5 = levelButtons[4];
        Make("Spacer");
        Tappable("Volver", back.VolverSplash);
    }

    static void Escenario()
    {
        var ship = Make("player_ship", null, true, -20, 12.42f, 0);
        ship.tag = "Jugador";
        ship.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 2);
        ship.AddComponent<MovimientoJugador>();
        ship.AddComponent<AnimacionesNave>();
        ship.AddComponent<Animator>();
        Make("Main Camera", null, true, -20, 16, -12).AddComponent<PosicionCamara>().jugador = ship;
        var spots = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The spots stand 60 ahead of the ship in z, at x = -22, -20 and -18 for i = 0, 1 and
            // 2.
            spots[i] = Make("Spot" + (i + 1), null, true, -22 + 2 * i, 12.42f, 60);
            spots[i].AddComponent<PosicionZIncremento>().jugador = ship;
        }
        var sweeper = Make("DestruyeObjetos", null, true, -20, 12.42f, -10);
        // The sweeper's box is a trigger, so overlaps with it send OnTriggerEnter rather than
        // OnCollisionEnter. Placed 10 behind the ship, it clears the ship's box, because twice the
        // z distance, 20, is not below 1 + 2.
        sweeper.AddComponent<BoxCollider>().size = new Vector3(20, 10, 1);
        sweeper.GetComponent<BoxCollider>().isTrigger = true;
        sweeper.AddComponent<PosicionZIncremento>().jugador = ship;
        Make("PlanetasPrefabs", null, true, 40, 0, 600);
        Make("Derecha", null, true, 30, 20, 300);

        var scripter = Make("Scripter");
        var menu = scripter.AddComponent<ControlMenu>();
        scripter.AddComponent<ControlVelocidad>();
        var clock = scripter.AddComponent<CuentaAtras>();
        var spawner = scripter.AddComponent<SpawnEnemigo>();
        var level = scripter.AddComponent<ControlNivel>();
        var go = scripter.AddComponent<SetLvlGo>();
        var gui = scripter.AddComponent<GUITest>();
        scripter.AddComponent<CargarInter>();
        menu.click = level.click = Sound("click", scripter);
        menu.boostactivado = Sound("boostactivado", scripter);
        menu.golpe = Sound("golpe", scripter);
        clock.perderaudio = Sound("perderaudio", scripter);
        level.destruyegoaudio = Sound("destruyegoaudio", scripter);

        var bar = Make("BarraSuperior");
        Make("Velocimetro", bar).AddComponent<Text>();
        Tappable("Pausa", menu.PausaPulsado, bar);
        var chrono = Make("PanelCrono");
        Make("Crono", chrono).AddComponent<Text>();
        go.goes = Make("Go!");
        go.goes.AddComponent<Text>();
        var boostLoaded = Tappable("BoostImageLoaded", menu.BoostVelocidad, null, false);
        Meter("BoostImage", boostLoaded, scripter);
        Meter("ShieldImage", Make("EscudoSprite", null, false), scripter);

        // The pause, win and lose panels start inactive, which also hides their buttons from tap,
        // since tap checks activeInHierarchy.
        var pause = Make("PanelPausa", null, false);
        Tappable("Continuar", menu.VolverAlJuego, pause);
        Tappable("SalirPausa", menu.VolverAlMenu, pause);
        var win = Make("PanelGanar", null, false);
        Tappable("Siguiente", level.SiguienteNivel, win);
        Tappable("SalirGanar", menu.VolverAlMenu, win);
        var lose = Make("PanelPerder", null, false);
        Tappable("Reiniciar", level.ReiniciarNivel, lose);
        Tappable("SalirPerder", menu.VolverAlMenu, lose);

        menu.barrasuperior = clock.barrasuperior = bar;
        menu.panelcrono = clock.panelcrono = chrono;
        menu.panelPausa = pause;
        clock.panelPerder = lose;
        menu.particulasIzquierda = Make("ParticulasIzquierda", null, false);
        menu.particulasDerecha = Make("ParticulasDerecha", null, false);

        level.meta = Make("Meta", null, true, -20, 12.42f, 0);
        level.meta.AddComponent<BoxCollider>().size = new Vector3(20, 10, 1);
        level.meta.GetComponent<BoxCollider>().isTrigger = true;
        var finish = level.meta.AddComponent<LlegarMeta>();
        finish.panelGanar = win;
        finish.barrasuperior = bar;
        finish.panelcrono = chrono;
        finish.llegarmetaaudio = Sound("llegarmetaaudio", scripter);

        spawner.enemy1 = enemies[0];
        spawner.enemy2 = enemies[1];
        spawner.spot1 = spots[0];
        spawner.spot2 = spots[1];
        spawner.spot3 = spots[2];
        // These materials and textures carry only a name. The engine's show prints the skybox by
        // name, and GUI.RepeatButton ignores the texture.
        level.m1 = new Material { name = "m1" };
        level.m2 = new Material { name = "m2" };
        level.m3 = new Material { name = "m3" };
        level.m4 = new Material { name = "m4" };
        level.m5 = new Material { name = "m5" };
        level.p1 = planets[0];
        level.p2 = planets[1];
        level.p3 = planets[2];
        level.p4 = planets[3];
        level.p5 = planets[4];
        level.d1 = sidePlanets[0];
        level.d2 = sidePlanets[1];
        level.d3 = sidePlanets[2];
        level.d4 = sidePlanets[3];
        level.d5 = sidePlanets[4];
        level.d6 = sidePlanets[5];
        level.d7 = sidePlanets[6];
        gui.botonIzq = new Texture { name = "boton_izquierda" };
        gui.botonDer = new Texture { name = "boton_derecha" };
    }

    /// <summary>
    /// Builds a root object with an Image and a FillBoost. FillBoost gets the given ready object as
    /// imgSprite and a sound named after the meter, e.g. BoostImageLlena.
    /// </summary>
    static void Meter(string name, GameObject ready, GameObject scripter)
    {
        var meter = Make(name);
        meter.AddComponent<Image>();
        var fill = meter.AddComponent<FillBoost>();
        fill.imgSprite = ready;
        fill.filledsound = Sound(name + "Llena", scripter);
    }
}
