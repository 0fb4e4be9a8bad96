/*
 * Plays the game through the same text commands a player would type: each test starts a fresh
 * game, sends commands with Game.Command, then checks scene objects, component fields, PlayerPrefs
 * and the text lines the engine writes to the log. The constructor routes Engine.Output into the
 * log list, seeds the random generator and starts the game on a prefs file unique to that test,
 * and Dispose deletes that file. Play appends an unlocked-level line to the prefs file and
 * restarts before choosing the level, because a freshly started game unlocks only level 1. Test
 * parallelization is turned off because the tests share static state such as Engine, PlayerPrefs,
 * Time.timeScale and AudioListener.volume.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's own scenes with the commands a player types.</summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Collects every line the engine outputs, including ad, sound and URL messages, so tests can
    /// assert on side effects with no scene object.
    /// </summary>
    readonly List<string> log = new List<string>();
    /// <summary>
    /// A new random file name per test instance means saved preferences never leak from one test
    /// into another.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    /// <summary>
    /// Runs before every test, because xUnit creates a new instance for each test method.
    /// </summary>
    public GameTests()
    {
        // Must be set before Game.Start so the ad initialisation lines written during start-up are
        // captured.
        Engine.Output = log.Add;
        // A fixed seed keeps random choices such as enemy spawn positions the same on every run.
        UnityEngine.Random.InitState(1);
        Game.Start(prefs);
    }

    /// <summary>
    /// Only the prefs file is removed; Engine state is replaced by the next test's Game.Start.
    /// </summary>
    public void Dispose() => File.Delete(prefs);

    /// <summary>
    /// Commands run in order, one after another, so a "wait" advances time before the next tap is
    /// sent.
    /// </summary>
    void Do(params string[] commands)
    {
        foreach (var command in commands) Game.Command(command);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static ControlVelocidad Speed => Find("Scripter").GetComponent<ControlVelocidad>();
    static GameObject Ship => Find("player_ship");
    /// <summary>
    /// Unlike GameObject.Find, this scans all engine objects and keeps only active ones with an
    /// exact name, so it can count clones.
    /// </summary>
    static IEnumerable<GameObject> Shown(string name) => Engine.Objects.Where(g => g.activeInHierarchy && g.name == name);

    void Play(int level)
    {
        // The test expects a later line for the same key to take effect after a restart, so level
        // N is unlocked.
        File.AppendAllText(prefs, "LP_level-" + level + " 1\n");
        Game.Start(prefs);
        Do("tap Jugar", "tap " + level);
    }

    [Fact]
    public void StartInitialisesAdsAndActivatesFacebookOnEachReturn()
    {
        // Game start-up in the constructor has already logged both ad messages before any command
        // is sent.
        Assert.Contains(log, l => l.StartsWith("ads initialised"));
        Assert.Contains("aaa Inter:HandleAdLoaded event received", log);
        Do("background", "foreground", "background", "foreground");
        // Four background/foreground pairs yield only three activations, so the first return is
        // not counted.
        Assert.Equal(3, log.Count(l => l == "facebook: app activated"));
    }

    [Fact]
    public void SoundToggleIsSavedAndRestoredWithTheOffSprite()
    {
        // The options buttons appear in stages, and "wait 0.3" lets Sonido become visible before
        // it is tapped.
        Do("tap Opciones", "wait 0.3", "tap Sonido");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("sound_off", Find("Sonido").GetComponent<Image>().overrideSprite.name);
        Do("tap Sonido");
        Assert.Equal(1, AudioListener.volume);
        Do("tap Sonido");
        // Restarting with the same prefs file after three taps, which end with sound off, checks
        // that both the volume and the off sprite are restored from the saved value.
        Game.Start(prefs);
        Assert.Equal(0, AudioListener.volume);
        Do("tap Opciones", "wait 0.3");
        Assert.Equal("sound_off", Find("Sonido").GetComponent<Image>().overrideSprite.name);
    }

    [Fact]
    public void OptionsAppearApartAndHideTogether()
    {
        Do("tap Opciones");
        Assert.NotNull(Find("RateUs"));
        // RateUs is shown at once, Privacidad after 0.1 s and Sonido by 0.3 s in total, while
        // Salir hides all four together.
        Assert.Null(Find("Privacidad"));
        Do("wait 0.1");
        Assert.NotNull(Find("Privacidad"));
        Assert.Null(Find("Sonido"));
        Do("wait 0.2");
        Assert.NotNull(Find("Sonido"));
        Assert.NotNull(Find("Salir"));
        Do("tap Salir");
        Assert.All(new[] { "RateUs", "Privacidad", "Sonido", "Salir" }, n => Assert.Null(Find(n)));
        // A second tap on Opciones while the options are open closes them, just as Salir does.
        Do("tap Opciones", "wait 0.3", "tap Opciones");
        Assert.Null(Find("Salir"));
    }

    [Fact]
    public void LinksOpenStoreAndPrivacyPages()
    {
        Do("tap Opciones", "wait 0.3", "tap RateUs", "tap Privacidad");
        Assert.Contains("open URL market://details?id=com.Fenleza.CarreraNaves", log);
        Assert.Contains("open URL http://apps.example/htmls/privacy.html", log);
    }

    [Fact]
    public void NavigationBetweenSplashAndLevelSelectWithTheBanner()
    {
        Do("tap Jugar");
        Assert.Equal("Menu", Engine.Current);
        Assert.Contains(log, l => l.StartsWith("ad: banner") && l.EndsWith("shown at Bottom"));
        Do("tap Volver");
        Assert.Equal("Splash", Engine.Current);
        Assert.Contains(log, l => l.StartsWith("ad: banner") && l.EndsWith("removed"));
        Do("tap Jugar");
        // Calling Volver directly instead of tapping shows that the return to Splash takes effect
        // after a short wait.
        Find("LevelManager").GetComponent<LevelManager>().Volver();
        Do("wait 0.02");
        Assert.Equal("Splash", Engine.Current);
    }

    [Fact]
    public void FirstRunGridUnlocksOnlyLevelOneAndWritesEveryKey()
    {
        Do("tap Jugar");
        // Level buttons are instantiated clones; the test expects 25 of them, labelled 1 to 25 in
        // order.
        var buttons = Engine.Objects.Where(g => g.name.StartsWith("BotonNivel") && g.name.EndsWith("(Clone)")).ToList();
        Assert.Equal(Enumerable.Range(1, 25).Select(n => n.ToString()), buttons.Select(b => b.GetComponentInChildren<Text>().text));
        Assert.Equal(new[] { "1" }, buttons.Where(b => !b.transform.Find("LockImage").gameObject.activeSelf)
            .Select(b => b.GetComponentInChildren<Text>().text));
        var saved = File.ReadAllLines(prefs);
        // Fifty lines for 25 levels show that each key is written more than once on first run.
        Assert.Equal(50, saved.Count(l => l.StartsWith("LP_level-")));
        Assert.Contains("LP_level-2 0", saved);
        // A locked level's button leaves the game on Menu, while level 1 loads Escenario and
        // stores 1 under "nivel".
        Do("tap 2");
        Assert.Equal("Menu", Engine.Current);
        Do("tap 1");
        Assert.Equal("Escenario", Engine.Current);
        Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
    }

    [Fact]
    public void SavedUnlockedLevelOpensAfterRestart()
    {
        Do("tap Jugar");
        // The line is appended after the first run has written its own keys, so the restart must
        // pick up the newer unlock for level 3.
        File.AppendAllText(prefs, "LP_level-3 1\n");
        Game.Start(prefs);
        Do("tap Jugar", "tap 3");
        Assert.Equal("Escenario", Engine.Current);
        Assert.Equal("Level 3", Find("Go!").GetComponent<Text>().text);
    }

    [Theory]
    [InlineData(1, 30, 400, "m1", 7, 8, 6, "p1")]
    [InlineData(21, 20, 400, "m5", 2, 10, 1000, "p5")]
    public void LevelSetupFollowsTheSavedLevel(int level, float time, float finish, string skybox, float spawn, float boost, float shield, string planet)
    {
        // Each case gives a level's countdown, finish z, skybox, spawn interval, boost and shield
        // fill times and planet; level 21 is checked for its shorter time and its shield of 1000.
        Play(level);
        Assert.Equal("Level " + level, Find("Go!").GetComponent<Text>().text);
        // The countdown and spawn timers are expected to have dropped by 0.02 with a 3-decimal
        // tolerance, e.g. 29.98 left on level 1.
        Assert.Equal(time - 0.02f, Find("Scripter").GetComponent<CuentaAtras>().timeLeft, 3);
        Assert.Equal(finish, Find("Meta").transform.position.z);
        Assert.Equal(skybox, RenderSettings.skybox.name);
        Assert.Equal(spawn - 0.02f, Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown, 3);
        Assert.Equal(boost, Find("BoostImage").GetComponent<FillBoost>().waitTime);
        Assert.Equal(shield, Find("ShieldImage").GetComponent<FillBoost>().waitTime);
        Assert.Single(Shown(planet + "(Clone)"));
        // Only one clone whose name starts with "d" may exist in the level.
        Assert.Single(Engine.Objects, g => g.name.StartsWith("d") && g.name.EndsWith("(Clone)"));
        // After one second the "Go!" text is gone and its sound has been logged.
        Do("wait 1");
        Assert.Null(Find("Go!"));
        Assert.Contains("sound destruyegoaudio", log);
    }

    [Fact]
    public void SpeedRisesToTheCapAndTheSpeedometerShowsIt()
    {
        Play(1);
        Do("wait 5");
        // The speed reaches half the cap after 5 s and the cap of 100 after 11 s, and the
        // speedometer shows it as a percentage.
        Assert.Equal("50%", Find("Velocimetro").GetComponent<Text>().text);
        Do("wait 6");
        Assert.Equal("100%", Find("Velocimetro").GetComponent<Text>().text);
        Assert.InRange(Speed.velocidad, 100, 100.2f);
    }

    [Fact]
    public void HeldButtonsSlideTheShipWithinItsBoundsAndEaseBack()
    {
        Play(1);
        // Holding the left side for 3 s puts the ship near x = -24, and Engine.Show reports the
        // held-button flags after the transform text.
        Do("touch 100 1700", "wait 3");
        Assert.InRange(Ship.transform.position.x, -24.1f, -23.8f);
        Assert.Equal(" moveleft=True moveright=False", Engine.Show().Single(l => l.StartsWith("  player_ship")).Split(')')[1]);
        // Two equal readings one second apart show the ship has stopped sliding after release.
        Do("release", "wait 1");
        var x = Ship.transform.position.x;
        Do("wait 1");
        Assert.Equal(x, Ship.transform.position.x);
        Do("touch 500 1700", "wait 3");
        Assert.InRange(Ship.transform.position.x, -16.2f, -15.9f);
        Assert.Contains("moveright=True", Engine.Show().Single(l => l.StartsWith("  player_ship")));
        var z = Ship.transform.position.z;
        Do("release", "wait 1");
        // Forward motion continues after release, and the spawn spot and cleanup object stay 60
        // ahead of and 10 behind the ship.
        Assert.True(Ship.transform.position.z > z + 30);
        Assert.Equal(Ship.transform.position.z + 60, Find("Spot1").transform.position.z, 3);
        Assert.Equal(Ship.transform.position.z - 10, Find("DestruyeObjetos").transform.position.z, 3);
    }

    [Fact]
    public void EnemiesSpawnAtTheSpotsAheadAndGoOnceLeftBehind()
    {
        Play(1);
        // The first enemy appears between 6.9 s and 7.1 s, at one of three lane x positions and 50
        // to 60 units ahead of the ship.
        Do("touch 100 1700", "wait 6.9");
        Assert.DoesNotContain(Engine.Objects, g => g.name.StartsWith("Enemigo"));
        Do("wait 0.2");
        var enemy = Engine.Objects.Single(g => g.name.StartsWith("Enemigo"));
        Assert.Contains(enemy.transform.position.x, new[] { -22f, -20f, -18f });
        Assert.InRange(enemy.transform.position.z - Ship.transform.position.z, 50, 60);
        Do("wait 1.5");
        Assert.Equal(2, Engine.Objects.Count(g => g.name.StartsWith("Enemigo")));
        Do("wait 2");
        // The first enemy is destroyed once the ship has left it behind, by about 3.5 s after it
        // spawned.
        Assert.DoesNotContain(enemy, Engine.Objects);
    }

    [Fact]
    public void HitSpendsAFullShieldElseDropsTheSpeed()
    {
        Play(1);
        // By 7.1 s the shield is full, so the first hit spends it and leaves the speed above 80.
        Do("wait 7.1");
        Assert.Equal(1, Find("ShieldImage").GetComponent<Image>().fillAmount);
        Assert.NotNull(Find("EscudoSprite"));
        var first = Engine.Objects.Single(g => g.name.StartsWith("Enemigo"));
        // Lining the ship up on the enemy's x, at the height used here, makes the collision
        // happen.
        Ship.transform.position = new Vector3(first.transform.position.x, 12.42f, Ship.transform.position.z);
        Do("wait 2");
        Assert.InRange(Find("ShieldImage").GetComponent<Image>().fillAmount, 0, 0.3f);
        Assert.Null(Find("EscudoSprite"));
        Assert.True(Speed.velocidad > 80);
        Assert.Contains(first, Engine.Objects);
        var second = Engine.Objects.Last(g => g.name.StartsWith("Enemigo"));
        Ship.transform.position = new Vector3(second.transform.position.x, 12.42f, Ship.transform.position.z);
        Do("wait 1.5");
        // With the shield spent, the second hit drops the speed into 10–40, and the enemy is kept
        // until it falls behind.
        Assert.InRange(Speed.velocidad, 10, 40);
        Assert.Contains(second, Engine.Objects);
        Do("wait 1");
        Assert.DoesNotContain(second, Engine.Objects);
    }

    [Fact]
    public void BoostFillsThenRaisesSpeedAndCapForFiveSeconds()
    {
        Play(5);
        // At 14.9 s the loaded boost button is not on screen yet; it fills and plays its sound by
        // 15.1 s.
        Do("touch 100 1700", "wait 14.9", "tap BoostImageLoaded");
        Assert.Contains("no button BoostImageLoaded on screen", log);
        Assert.DoesNotContain("sound BoostImageLlena", log);
        Do("wait 0.2");
        Assert.Contains("sound BoostImageLlena", log);
        Do("tap BoostImageLoaded");
        // Boosting raises both the speed and the cap to 120 for five seconds, then both return to
        // 100 and the particles go.
        Assert.InRange(Speed.velocidad, 120, 121);
        Assert.Equal(120, Speed.velocidadmaxima);
        Assert.NotNull(Find("ParticulasIzquierda"));
        Assert.Null(Find("BoostImageLoaded"));
        Do("wait 5");
        Assert.Equal(100, Speed.velocidad);
        Assert.Equal(100, Speed.velocidadmaxima);
        Assert.Null(Find("ParticulasDerecha"));
    }

    [Fact]
    public void ClockRunningOutLosesAndRestartReplaysTheLevel()
    {
        Play(16);
        // With half a second left, losing occurs between 0.4 s and 0.6 s, and it stops time by
        // setting timeScale to 0.
        Find("Scripter").GetComponent<CuentaAtras>().timeLeft = 0.5f;
        Do("wait 0.4");
        Assert.Null(Find("PanelPerder"));
        Do("wait 0.2");
        Assert.NotNull(Find("PanelPerder"));
        Assert.Null(Find("PanelCrono"));
        Assert.Equal(0, Time.timeScale);
        Do("wait 1");
        // The clock object is inactive here, so it is found through Engine.Objects, and it reads
        // "0.00".
        Assert.Equal("0.00", Engine.Objects.Single(g => g.name == "Crono").GetComponent<Text>().text);
        Do("tap Reiniciar");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Level 16", Find("Go!").GetComponent<Text>().text);
    }

    [Fact]
    public void FinishLineWinsSavesTheNextLevelAndNextLevelFollows()
    {
        Play(1);
        // Fifteen seconds is enough for level 1 to reach its finish at z = 400 while holding left.
        Do("touch 100 1700", "wait 15");
        Assert.NotNull(Find("PanelGanar"));
        Assert.Null(Find("BarraSuperior"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("LP_level-2"));
        // Winning logs the time since the last interstitial twice.
        Assert.Equal(2, log.Count(l => l.StartsWith("aaa Tiempo desde ultimo inter")));
        Do("tap Siguiente");
        Assert.Equal("Level 2", Find("Go!").GetComponent<Text>().text);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NextAfterTheLastLevelGoesToLevelSelect()
    {
        Play(25);
        // Moving the finish onto the ship wins level 25 at once; with no level 26, Siguiente
        // returns to Menu.
        Find("Meta").transform.position = Ship.transform.position;
        Do("wait 0.1", "tap Siguiente");
        Assert.Equal("Menu", Engine.Current);
        Assert.Equal(25, PlayerPrefs.GetInt("nivel"));
    }

    [Fact]
    public void PauseFreezesResumesAndLeavesToLevelSelect()
    {
        Play(1);
        Do("wait 3", "tap Pausa");
        Assert.Equal(0, Time.timeScale);
        // Pausing sets timeScale and the rounded speed to 0, so the clock and the ship's z stay
        // fixed during the wait.
        Assert.Equal(0, Speed.velocidadrounded);
        var clock = Find("Scripter").GetComponent<CuentaAtras>().timeLeft;
        var z = Ship.transform.position.z;
        Do("wait 2");
        Assert.Equal(clock, Find("Scripter").GetComponent<CuentaAtras>().timeLeft);
        Assert.Equal(z, Ship.transform.position.z);
        Do("tap Continuar");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Find("BarraSuperior"));
        // Leaving from pause must restore timeScale to 1, or the menu would stay frozen.
        Do("wait 1", "tap Pausa", "tap SalirPausa");
        Assert.Equal("Menu", Engine.Current);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void InterstitialShowsAtMostOnceAMinuteAndIsRequestedAgain()
    {
        // The private static time of the last interstitial is set through reflection; 0 makes the
        // first call show an ad and the second, made at once, be refused.
        var last = typeof(AdmobController).GetField("tiempo_ultimo_inter", BindingFlags.NonPublic | BindingFlags.Static);
        last.SetValue(null, 0);
        AdmobController.cargarInter();
        AdmobController.cargarInter();
        Assert.Single(log, l => l.StartsWith("ad: interstitial") && l.EndsWith(" shown"));
        // A new interstitial is loaded again after the one just shown.
        Assert.True(AdmobController.interstitial.IsLoaded());
        // Setting the time 61 seconds back passes the one-minute limit, so a third call shows a
        // second ad.
        last.SetValue(null, AdmobController.Time_now() - 61);
        AdmobController.cargarInter();
        Assert.Equal(2, log.Count(l => l.StartsWith("ad: interstitial") && l.EndsWith(" shown")));
    }
}
