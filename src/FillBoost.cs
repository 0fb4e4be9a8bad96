/*
 * Fills a radial or bar Image from empty over waitTime seconds, which ControlNivel sets per level.
 * When full it sets PowerUp, plays filledsound once and shows imgSprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FillBoost : MonoBehaviour
{
    public float waitTime;
    private Image img;
    public bool PowerUp;
    public bool soundable = true;

    public GameObject imgSprite;
    public AudioSource filledsound;
    // Use this for initialization
    void Start()
    {
        img = gameObject.GetComponent<Image>();
        img.fillAmount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (img.fillAmount < 1)
        {
            // Example: with waitTime 8 the fill grows by 1/8 per second and reaches 1 after about
            // 8 seconds.
            img.fillAmount += (1 / waitTime) * Time.deltaTime;
            PowerUp = false;
        }
        else
        {
            PowerUp = true;
        }

        // soundable is cleared after the first play, so the sound plays only once while imgSprite
        // is still re-shown every frame the bar stays full.
        if ((soundable) && (PowerUp))
        {
            filledsound.Play();
            soundable = false;
            imgSprite.SetActive(true);
        }
        else if (PowerUp)
        {
            imgSprite.SetActive(true);
        }
    }
}
