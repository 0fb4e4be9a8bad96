/*
 * Drives the splash screen: it restores the saved mute state at start, toggles and saves global
 * audio, loads the Menu scene, opens external pages, and shows or hides the options panel. Opening
 * the panel reveals its four items one by one, 0.1 seconds apart, through a chain of Invoke calls.
 * Only the last step sets menuActivo, so a second press before then runs the opening sequence
 * again instead of closing it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ControlMenuSplash : MonoBehaviour
{
    public Button audio_button;
    public Sprite spON;
    public Sprite spOff;

    public GameObject audioSiNo;
    public GameObject rateUs;
    public GameObject privacyPolicy;
    public GameObject botonExitSetting;
    bool menuActivo;

    public AudioSource click;

    void Start()
    {
        AudioListener.volume = 1;
        // A stored volume of exactly 0 means muted, and a missing key defaults to 1, so the first
        // launch is audible.
        if (PlayerPrefs.GetFloat("volume", 1) == 0)
        {
            AudioListener.volume = 0;
            Sprite s = Resources.Load<Sprite>("sound_off");
            audio_button.image.overrideSprite = s;
        }

        PlayerPrefs.GetInt("record", 0);
    }
    public void OnOffPulsado()
    {
        click.Play();
        // The listener volume itself is the toggle state: any nonzero volume counts as on and
        // drops to 0, and the result is saved for the next Start.
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
            audio_button.image.overrideSprite = spON;
        }
        else
        {
            AudioListener.volume = 0;
            audio_button.image.overrideSprite = spOff;
        }
        PlayerPrefs.SetFloat("volume", AudioListener.volume);
    }

    public void AbrirMenuJuego()
    {
        click.Play();
        //Abrimos la escena del juego
        SceneManager.LoadScene("Menu");
    }

    public void PulsarOpciones()
    {
        click.Play();
        if (!menuActivo)
        {
            rateUs.SetActive(true);
            Invoke("SetPrivacy", 0.1f);
        }
        else
        {
            audioSiNo.SetActive(false);
            rateUs.SetActive(false);
            privacyPolicy.SetActive(false);
            botonExitSetting.SetActive(false);
            menuActivo = false;
        }
    }
    public void PoliticasPrivacidad()
    {
        click.Play();
        Application.OpenURL("http://apps.example/htmls/privacy.html");
    }
    public void RateUs()
    {
        click.Play();
        Application.OpenURL("market://details?id=com.Fenleza.CarreraNaves");
    }
    void SetPrivacy()
    {
        privacyPolicy.SetActive(true);
        Invoke("SetVolume", 0.1f);
    }
    void SetVolume()
    {
        audioSiNo.SetActive(true);
        Invoke("SetExit", 0.1f);
    }
    void SetExit()
    {
        botonExitSetting.SetActive(true);
        menuActivo = true;
    }
}
