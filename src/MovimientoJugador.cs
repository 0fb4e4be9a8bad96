/*
 * Moves the player each frame. A lateral slide value ramps toward ±1 while a button flag is held
 * and decays back to zero when neither is held. The player then shifts in x by that value, kept
 * within a fixed lane range. Forward motion reads the rounded speed from the Scripter object's
 * ControlVelocidad every frame.
 */
using UnityEngine;

public class MovimientoJugador : MonoBehaviour
{
    public bool botonizquierda;
    public bool botonderecha;
    private Vector3 incrementoZ = new Vector3(0, 0, 0.2f);
    private Vector3 incrementox = new Vector3(0.15f, 0, 0);
    private float posicionx;
    private float deslizamiento;
    private double velocidadJugador;

    void Update()
    {
        //Movimiento lateral
        if (botonizquierda && deslizamiento > -1)
        {
            deslizamiento -= 0.1f;
        }
        else if (botonderecha && deslizamiento < 1)
        {
            deslizamiento += 0.1f;
        }
        else if (!botonderecha && !botonizquierda && deslizamiento <= -0.1)
        {
            // With no input the slide eases back by 0.03 per frame, for example 0.25, 0.22 and so
            // on down to 0.07, which the next branch snaps to 0.
            deslizamiento += 0.03f;
        }
        else if (!botonderecha && !botonizquierda && deslizamiento >= 0.1)
        {
            deslizamiento -= 0.03f;
        }
        else if (!botonderecha && !botonizquierda && deslizamiento <= 0.1 && deslizamiento >= -0.1)
        {
            deslizamiento = 0;
        }

        posicionx = gameObject.transform.position.x;

        // Outside [-24, -16] the player is put back 0.1 inside the edge and the slide is cleared,
        // so the next frame is inside the range and moves again.
        if (posicionx >= -24 && posicionx <= -16)
        {
            gameObject.transform.position += deslizamiento * incrementox;
        }
        else if (posicionx > -16)
        {
            gameObject.transform.position = new Vector3(-16.1f, gameObject.transform.position.y, gameObject.transform.position.z);
            deslizamiento = 0;
        }
        else if (posicionx < -24)
        {
            gameObject.transform.position = new Vector3(-23.9f, gameObject.transform.position.y, gameObject.transform.position.z);
            deslizamiento = 0;
        }

        //Movimiento frontal
        velocidadJugador = GameObject.Find("Scripter").GetComponent<ControlVelocidad>().velocidadrounded;

        // At a speed of 20 this gives 20 / 20 * 0.2 = 0.2 units forward per frame.
        gameObject.transform.position += (float)velocidadJugador / 20 * incrementoZ;
    }
}
