/*
 * Ends the level as a win when an object tagged "Jugador" enters this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class LlegarMeta : MonoBehaviour
{
    public GameObject panelGanar;
    public GameObject barrasuperior;
    public GameObject panelcrono;
    public AudioSource llegarmetaaudio;
    private int nivelActual;

    void Start()
    {
        nivelActual = PlayerPrefs.GetInt("nivel", 0);
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.CompareTag("Jugador"))
        {
            llegarmetaaudio.Play();
            // Freezing time also stops CuentaAtras's fixed steps, so the countdown cannot trigger
            // a loss behind the win panel.
            Time.timeScale = 0;
            AdmobController.cargarInter();
            panelGanar.SetActive(true);
            barrasuperior.SetActive(false);
            panelcrono.SetActive(false);
            // Records the following level under its own key, e.g. winning level 3 sets
            // "LP_level-4" to 1.
            PlayerPrefs.SetInt("LP_level-" + (nivelActual+1), 1);

        }
    }
}
