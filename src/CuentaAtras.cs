/*
 * Counts down the time ControlNivel writes into timeLeft, shows it in "Crono" to two decimals, and
 * at zero or below triggers the loss screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CuentaAtras : MonoBehaviour
{
    public GameObject panelPerder;
    public GameObject barrasuperior;
    public GameObject panelcrono;
    public AudioSource perderaudio;
    public float timeLeft;
    double timeLeftRounded;
    private GameObject crono;

    void Start()
    {
        crono = GameObject.Find("Crono");
    }

    void FixedUpdate()
    {
        timeLeft -= Time.deltaTime;
        timeLeftRounded = System.Math.Round(timeLeft,2);
        if (timeLeft >0)
        {
            crono.GetComponent<Text>().text = ("" + timeLeftRounded);
        }
        if (timeLeft <= 0)
        {
            perderaudio.Play();
            crono.GetComponent<Text>().text = "0.00";
            // With timeScale at 0 no further fixed steps run, so this loss block executes once;
            // SiguienteNivel or ReiniciarNivel restores time.
            Time.timeScale = 0;
            panelPerder.SetActive(true);
            barrasuperior.SetActive(false);
            panelcrono.SetActive(false);
        }
    }
}
