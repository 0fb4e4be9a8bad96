/*
 * Handles the in-game UI buttons. It pauses and resumes by setting Time.timeScale and swapping
 * panels, and it returns to the menu scene. It also applies a five-second speed boost to the
 * ControlVelocidad on the object named "Scripter", which NoBoost undoes through Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControlMenu : MonoBehaviour
{
    public GameObject barrasuperior;
    public GameObject panelPausa;
    public GameObject panelcrono;
    private float velocidadPausa;
    public AudioSource boostactivado;
    public AudioSource click;
    public AudioSource golpe;
    public GameObject particulasIzquierda;
    public GameObject particulasDerecha;

    public void PausaPulsado(){
        // With timeScale at 0, a pending NoBoost from Invoke also waits until play resumes.
        Time.timeScale=0;
        panelPausa.SetActive(true);
        barrasuperior.SetActive(false);
        panelcrono.SetActive(false);
        click.Play();
        GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidadrounded=0;
    }

    public void VolverAlJuego(){
        Time.timeScale=1;
        panelPausa.SetActive(false);
        barrasuperior.SetActive(true);
        panelcrono.SetActive(true);
        click.Play();
    }

    public void VolverAlMenu(){
        SceneManager.LoadScene("Menu");
        // The timeScale is reset so the menu does not start frozen when left from the pause panel.
        Time.timeScale=1;
        click.Play();
    }

    /// <summary>
    /// Adds 20 to both speed and maximum, raises acceleration to 1 and empties the boost fill
    /// image.
    /// </summary>
    public void BoostVelocidad(){
        GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidad+=20;
        GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidadmaxima+=20;
        GameObject.Find("Scripter").GetComponent<ControlVelocidad>().aceleracion=1;
        GameObject.Find("BoostImage").GetComponent<Image>().fillAmount=0;
        GameObject.Find("BoostImage").GetComponent<FillBoost>().soundable=true;
        GameObject.Find("BoostImageLoaded").SetActive(false);
        particulasIzquierda.SetActive(true);
        particulasDerecha.SetActive(true);
        boostactivado.Play();
        Invoke("NoBoost", 5);
    }

    void NoBoost(){
        // NoBoost sets absolute values instead of subtracting the 20. A speed of 115 drops to 100,
        // while 90 stays at 90. The maximum returns to 100 and acceleration to 0.2.
        if(GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidad>=100) GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidad=100;
        GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidadmaxima=100;
        GameObject.Find("Scripter").GetComponent<ControlVelocidad>().aceleracion=0.2f;
        particulasIzquierda.SetActive(false);
        particulasDerecha.SetActive(false);
    }
    
}
