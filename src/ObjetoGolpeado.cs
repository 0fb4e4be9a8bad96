/*
 * Reacts when the object tagged Jugador hits this obstacle: it plays the hit sound, then checks
 * the FillBoost on ShieldImage. Without a shield the speed resets to 10 and the obstacle is
 * destroyed after one second. With a shield the shield fill is emptied and EscudoSprite is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjetoGolpeado : MonoBehaviour
{

    //Recibe los impactos del jugador
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Jugador"))
        {
            //Sound Controller
            GameObject.Find("Scripter").GetComponent<ControlMenu>().golpe.Play();

            if (GameObject.Find("ShieldImage").GetComponent<FillBoost>().PowerUp == false) //Si no tiene escudo
            {
                GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidad = 10; //Reincia la velocidad
                Destroy(gameObject, 1f);
                // Removing the component at once stops repeat hits during the one-second delay
                // before the object goes.
                Destroy(GetComponent<ObjetoGolpeado>());

                GameObject.Find("ShieldImage").GetComponent<FillBoost>().soundable = true;
            }
            else
            {
                Debug.Log("O");
                GameObject.Find("ShieldImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 0f;
                GameObject.Find("EscudoSprite").SetActive(false);
                Destroy(GetComponent<ObjetoGolpeado>());
            }
        }
    }
}
