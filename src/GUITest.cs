/*
 * Draws two on-screen hold buttons with the immediate-mode GUI and copies their pressed state into
 * MovimientoJugador and AnimacionesNave on the "player_ship" object every OnGUI call. Holding the
 * left or right button sets botonizquierda or botonderecha to true; releasing sets them back to
 * false.
 */
using UnityEngine;

public class GUITest : MonoBehaviour
{
   
    public bool stateizquierda;
    public bool statederecha;
    private float xizquierda = 50.0f;
    private float xderecha = 400.0f;
    /// <summary>
    /// Set once in Awake, so later screen size changes do not move the buttons.
    /// </summary>
    private float ybotones;
    public Texture botonIzq;
    public Texture botonDer;

    void Awake()
    {
        // Example: on a 1080-pixel-high screen the buttons start at y 780 and, being 250 high, end
        // 50 pixels above the bottom edge.
        ybotones = Screen.height - 300;
    }

    void OnGUI()
    {
        var flagizquierda = GUI.RepeatButton(new Rect(xizquierda, ybotones, 250, 250), botonIzq, "thumb");
        // OnGUI runs several times per frame for layout, input and repaint events; storing the
        // RepeatButton result only on Repaint keeps the held state from being overwritten by other
        // event passes.
        if (Event.current.type == EventType.Repaint)
        {
            stateizquierda = flagizquierda;
        }

        var flagderecha = GUI.RepeatButton(new Rect(xderecha, ybotones, 250, 250), botonDer, "thumb");
        if (Event.current.type == EventType.Repaint)
        {
            statederecha = flagderecha;
        }


        // Both branches write the current state, so the ship's flags follow the button each call,
        // including going false on release.
        if (statederecha) {
            GameObject.Find("player_ship").GetComponent<MovimientoJugador>().botonderecha = statederecha;
            GameObject.Find("player_ship").GetComponent<AnimacionesNave>().botonderecha = statederecha;
        }
        else
        {
            GameObject.Find("player_ship").GetComponent<MovimientoJugador>().botonderecha = statederecha;
            GameObject.Find("player_ship").GetComponent<AnimacionesNave>().botonderecha = statederecha;
        }

        if (stateizquierda)
        {
            GameObject.Find("player_ship").GetComponent<MovimientoJugador>().botonizquierda = stateizquierda;
            GameObject.Find("player_ship").GetComponent<AnimacionesNave>().botonizquierda = stateizquierda;
        }
        else
        {
            GameObject.Find("player_ship").GetComponent<MovimientoJugador>().botonizquierda = stateizquierda;
            GameObject.Find("player_ship").GetComponent<AnimacionesNave>().botonizquierda = stateizquierda;
        } 

    }

}
