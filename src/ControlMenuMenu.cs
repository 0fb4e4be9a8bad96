/*
 * Plays the click sound and loads the Splash scene when the back handler is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class ControlMenuMenu : MonoBehaviour
{
    public AudioSource click;

    //SPLASH//
    public void VolverSplash()
    {
        click.Play();
        SceneManager.LoadScene("Splash");
    }
}
