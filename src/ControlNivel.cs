/*
 * Builds one level from the saved level number and handles the two ways of leaving it. On Start it
 * reads the "nivel" preference and lets ActualizaObjetivos choose the time limit, goal depth,
 * skybox, enemy spawn delay, boost and shield fill times and main planet. It then hands the time
 * limit to CuentaAtras, moves the goal object and adds one of seven secondary planets at random.
 * SiguienteNivel and ReiniciarNivel reload the "Escenario" scene, whose new ControlNivel repeats
 * the setup; the saved "nivel" value is what tells it which level to build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlNivel : MonoBehaviour
{
    /// <summary>
    /// Level number read once in Start; SiguienteNivel saves this value plus one, which decides the
    /// level the reloaded scene builds.
    /// </summary>
    private int nivelActual;
    /// <summary>
    /// Seconds allowed for the level, filled by ActualizaObjetivos and copied into
    /// CuentaAtras.timeLeft in Start; it stays 0 when the level number matches no case.
    /// </summary>
    private float tiempoMaximo;
    /// <summary>
    /// Goal object; Start moves it to the level's depth along z.
    /// </summary>
    public GameObject meta;
    /// <summary>
    /// Z coordinate of the goal, from 400 to 1200 in the level table; the goal's x and y are fixed
    /// in Start.
    /// </summary>
    private float posicionzMeta;
    private Vector3 posicionobjeto;

    /// <summary>
    /// Skyboxes, one per block of five levels: m1 for levels 1–5, m2 for 6–10, and so on up to m5
    /// for 21–25.
    /// </summary>
    public Material m1;
    public Material m2;
    public Material m3;
    public Material m4;
    public Material m5;

    /// <summary>
    /// Played by both scene-reload methods just before loading.
    /// </summary>
    public AudioSource click;
    /// <summary>
    /// Main planet instance that ActualizaObjetivos creates under "PlanetasPrefabs".
    /// </summary>
    private GameObject planetaprincipal;
    /// <summary>
    /// Secondary planet instance that Start creates under "Derecha" from one of d1–d7.
    /// </summary>
    private GameObject planetasecundario; 
    /// <summary>
    /// Played by DestruyeGo when the "Go!" object is removed.
    /// </summary>
    public AudioSource destruyegoaudio;

    /// <summary>
    /// Main planet prefabs, grouped by block like the skyboxes: p1 for levels 1–5 through p5 for
    /// 21–25.
    /// </summary>
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject p5;

    /// <summary>
    /// Seven secondary planet prefabs; Start picks one on every load, independent of the level
    /// number.
    /// </summary>
    public GameObject d1;
    public GameObject d2;
    public GameObject d3;
    public GameObject d4;
    public GameObject d5; 
    public GameObject d6;
    public GameObject d7;
    /// <summary>
    /// Random roll from 1 to 7 that selects among d1–d7.
    /// </summary>
    private int planetaderecha;

    /// <summary>
    /// Order matters here: ActualizaObjetivos must run before tiempoMaximo and posicionzMeta are
    /// read below, or the countdown and goal would get the field defaults of 0.
    /// </summary>
    void Start()
    {
        nivelActual = PlayerPrefs.GetInt("nivel", 0);
        ActualizaObjetivos(nivelActual);
        // Removes "Go!" one second after the level starts; the string must match the DestruyeGo
        // method name, because Invoke looks the method up by name at run time.
        Invoke("DestruyeGo", 1.0f);
        // Requires an active object named "Scripter" with a CuentaAtras component, or GetComponent
        // is called on null and throws. Example: level 7 gives the countdown 45 seconds.
        GameObject.Find("Scripter").GetComponent<CuentaAtras>().timeLeft = tiempoMaximo;
        // The goal keeps fixed x and y and takes the level's depth; level 12, for instance, places
        // it at (-19.71, 12.42, 600).
        posicionobjeto = new Vector3(-19.71f, 12.42f, posicionzMeta);
        meta.transform.position = posicionobjeto;

        //Randomizacion de planetas secundarios
        planetaderecha = Random.Range(1, 8);

        // The integer overload of Random.Range excludes its upper bound, so the roll is 1 to 7
        // with equal chance for each case, and the default branch is not reached.
        switch (planetaderecha) {
            case 1:
                planetasecundario = Instantiate(d1, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                // With worldPositionStays false the zero position is kept as a local offset, so
                // the planet appears at the "Derecha" object's position and orientation rather
                // than at the world origin.
                planetasecundario.transform.SetParent(GameObject.Find("Derecha").transform, false); // Hace que el planeta sea hijo del objeto Derecha
                break;
            case 2:
                planetasecundario = Instantiate(d2, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetasecundario.transform.SetParent(GameObject.Find("Derecha").transform, false); // Hace que el planeta sea hijo del objeto Derecha
                break;
            case 3:
                planetasecundario = Instantiate(d3, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetasecundario.transform.SetParent(GameObject.Find("Derecha").transform, false); // Hace que el planeta sea hijo del objeto Derecha
                break;
            case 4:
                planetasecundario = Instantiate(d4, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetasecundario.transform.SetParent(GameObject.Find("Derecha").transform, false); // Hace que el planeta sea hijo del objeto Derecha
                break;
            case 5:
                planetasecundario = Instantiate(d5, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetasecundario.transform.SetParent(GameObject.Find("Derecha").transform, false); // Hace que el planeta sea hijo del objeto Derecha
                break;
            case 6:
                planetasecundario = Instantiate(d6, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetasecundario.transform.SetParent(GameObject.Find("Derecha").transform, false); // Hace que el planeta sea hijo del objeto Derecha
                break;
            case 7:
                planetasecundario = Instantiate(d7, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetasecundario.transform.SetParent(GameObject.Find("Derecha").transform, false); // Hace que el planeta sea hijo del objeto Derecha
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// LlegarMeta and CuentaAtras freeze time with timeScale 0 before their panels appear. Levels
    /// up to 24 save the next number and reload the level scene; from 25 on it goes to "Menu"
    /// without saving. Example: finishing level 24 saves 25, while finishing level 25 returns to
    /// the menu and the stored level stays 25.
    /// </summary>
    public void SiguienteNivel()
    {
        click.Play();
        if (nivelActual <= 24) {
            PlayerPrefs.SetInt("nivel", nivelActual + 1);
            SceneManager.LoadScene("Escenario");
            // LoadScene completes on the next frame, so resetting timeScale right after still
            // takes effect before the new scene runs; timeScale is global and would otherwise stay
            // at 0 from the freeze.
            Time.timeScale = 1;
        }
        else
        {
            // Same timeScale reset as the other branch, since the menu scene would also inherit
            // the frozen time.
            SceneManager.LoadScene("Menu");
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// Reloads the same level: "nivel" is not touched, so the new ControlNivel rebuilds the same
    /// settings, though the secondary planet is rolled again.
    /// </summary>
    public void ReiniciarNivel()
    {
        click.Play();
        SceneManager.LoadScene("Escenario");
        // Resets the global timeScale for the same reason as in SiguienteNivel.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Looks level i up in a table of 25 cases and applies its settings to this script, the render
    /// settings and three scene objects found by name. Levels form five blocks of five: within a
    /// block the goal moves from 400 to 1200 in steps of 200 and the bars take longer to fill,
    /// while each block has its own skybox, main planet and a shorter enemy spawn delay (7, 6, 5,
    /// 4, then 2 seconds). A value outside 1–25, such as the default 0, changes nothing and creates
    /// no main planet.
    /// </summary>
    void ActualizaObjetivos(int i)
    {
        switch (i)
        {
            // Level 1 gives 30 seconds for 400 units; since FillBoost adds 1/waitTime of the bar
            // per second, the boost fills in about 8 s and the shield in about 6 s.
            case 1:
                tiempoMaximo = 30f;
                posicionzMeta = 400f;
                RenderSettings.skybox = m1;
                // "Scripter", "BoostImage" and "ShieldImage" must exist with the named components,
                // or the lookup returns null and GetComponent throws.
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 7.0f;
                // FillBoost reads waitTime on each Update rather than once at start, so this value
                // sets the fill speed whether it runs before or after FillBoost.Start.
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 8.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 6.0f;
                planetaprincipal = Instantiate(p1, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                // As with the secondary planet, worldPositionStays false puts the instance at its
                // parent's origin.
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 2:
                tiempoMaximo = 50f;
                posicionzMeta = 600f;
                RenderSettings.skybox = m1;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 7.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 10.0f;
                planetaprincipal = Instantiate(p1, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 3:
                tiempoMaximo = 55f;
                posicionzMeta = 800f;
                RenderSettings.skybox = m1;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 7.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 11.0f;
                planetaprincipal = Instantiate(p1, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 4:
                tiempoMaximo = 60f;
                posicionzMeta = 1000f;
                RenderSettings.skybox = m1;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 7.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 12.0f;
                planetaprincipal = Instantiate(p1, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 5:
                tiempoMaximo = 60f;
                posicionzMeta = 1200f;
                RenderSettings.skybox = m1;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 7.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 13.0f;
                planetaprincipal = Instantiate(p1, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            // Level 6 opens the second block: skybox m2, planet p2 and a 6 s spawn delay, with the
            // goal back at 400.
            case 6:
                tiempoMaximo = 30f;
                posicionzMeta = 400f;
                RenderSettings.skybox = m2;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 6.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 8.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 6.0f;
                planetaprincipal = Instantiate(p2, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 7:
                tiempoMaximo = 45f;
                posicionzMeta = 600f;
                RenderSettings.skybox = m2;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 6.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 10.0f;
                planetaprincipal = Instantiate(p2, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 8:
                tiempoMaximo = 50f;
                posicionzMeta = 800f;
                RenderSettings.skybox = m2;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 6.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 11.0f;
                planetaprincipal = Instantiate(p2, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 9:
                tiempoMaximo = 55f;
                posicionzMeta = 1000f;
                RenderSettings.skybox = m2;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 6.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 12.0f;
                planetaprincipal = Instantiate(p2, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 10:
                tiempoMaximo = 60f;
                posicionzMeta = 1200f;
                RenderSettings.skybox = m2;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 6.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 13.0f;
                planetaprincipal = Instantiate(p2, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            // Third block (m3, p3, 5 s spawn delay); its first level allows only 20 seconds for
            // 400 units.
            case 11:
                tiempoMaximo = 20f;
                posicionzMeta = 400f;
                RenderSettings.skybox = m3;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 5.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 8.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 6.0f;
                planetaprincipal = Instantiate(p3, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 12:
                tiempoMaximo = 40f;
                posicionzMeta = 600f;
                RenderSettings.skybox = m3;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 5.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 10.0f;
                planetaprincipal = Instantiate(p3, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 13:
                tiempoMaximo = 45f;
                posicionzMeta = 800f;
                RenderSettings.skybox = m3;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 5.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 11.0f;
                planetaprincipal = Instantiate(p3, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 14:
                tiempoMaximo = 50f;
                posicionzMeta = 1000f;
                RenderSettings.skybox = m3;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 5.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 12.0f;
                planetaprincipal = Instantiate(p3, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 15:
                tiempoMaximo = 55f;
                posicionzMeta = 1200f;
                RenderSettings.skybox = m3;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 5.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 13.0f;
                planetaprincipal = Instantiate(p3, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            // Fourth block, using m4, p4 and a 4 s spawn delay.
            case 16:
                tiempoMaximo = 20f;
                posicionzMeta = 400f;
                RenderSettings.skybox = m4;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 4.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 8.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 6.0f;
                planetaprincipal = Instantiate(p4, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 17:
                tiempoMaximo = 35f;
                posicionzMeta = 600f;
                RenderSettings.skybox = m4;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 4.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 10.0f;
                planetaprincipal = Instantiate(p4, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 18:
                tiempoMaximo = 40f;
                posicionzMeta = 800f;
                RenderSettings.skybox = m4;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 4.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 12.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 11.0f;
                planetaprincipal = Instantiate(p4, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 19:
                tiempoMaximo = 45f;
                posicionzMeta = 1000f;
                RenderSettings.skybox = m4;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 4.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 12.0f;
                planetaprincipal = Instantiate(p4, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 20:
                tiempoMaximo = 50f;
                posicionzMeta = 1200f;
                RenderSettings.skybox = m4;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 4.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 13.0f;
                planetaprincipal = Instantiate(p4, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            // Final block: the spawn delay drops to 2 s and the shield wait becomes 1000 s, so at
            // 1/1000 of the bar per second the shield cannot fill within the 20 to 50 seconds
            // these levels allow.
            case 21:
                tiempoMaximo = 20f;
                posicionzMeta = 400f;
                RenderSettings.skybox = m5;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 2.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 10.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 1000.0f;
                planetaprincipal = Instantiate(p5, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 22:
                tiempoMaximo = 30f;
                posicionzMeta = 600f;
                RenderSettings.skybox = m5;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 2.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 10.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 1000.0f;
                planetaprincipal = Instantiate(p5, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            case 23:
                tiempoMaximo = 35f;
                posicionzMeta = 800f;
                RenderSettings.skybox = m5;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 2.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 15.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 1000.0f;
                planetaprincipal = Instantiate(p5, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            // Boost waits in this block rise across levels 21–25 as 10, 10, 15, 20 and 30 seconds.
            case 24:
                tiempoMaximo = 40f;
                posicionzMeta = 1000f;
                RenderSettings.skybox = m5;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 2.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 20.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 1000.0f;
                planetaprincipal = Instantiate(p5, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
            // Last entry in the table; after it SiguienteNivel sends the player to the menu
            // instead of saving 26.
            case 25:
                tiempoMaximo = 50f;
                posicionzMeta = 1200f;
                RenderSettings.skybox = m5;
                GameObject.Find("Scripter").GetComponent<SpawnEnemigo>().spawncountdown = 2.0f;
                GameObject.Find("BoostImage").GetComponent<FillBoost>().waitTime = 30.0f;
                GameObject.Find("ShieldImage").GetComponent<FillBoost>().waitTime = 1000.0f;
                planetaprincipal = Instantiate(p5, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity); //Instancia el planeta
                planetaprincipal.transform.SetParent(GameObject.Find("PlanetasPrefabs").transform, false); // Hace que el planeta sea hijo del objeto PlanetasPrefabs
                break;
        }
        // Prints 0 when no case matched, which shows an out-of-range level number.
        Debug.Log(tiempoMaximo);
    }

    /// <summary>
    /// Runs once through the Invoke in Start; destroys the object named "Go!" and plays
    /// destruyegoaudio.
    /// </summary>
    public void DestruyeGo()
    {
        Destroy(GameObject.Find("Go!"));
        destruyegoaudio.Play();
    }
}
