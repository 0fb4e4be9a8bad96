/*
 * Accelerates a speed value each fixed step up to a maximum and shows it, rounded, as a percentage
 * in the "Velocimetro" text.
 */
using UnityEngine;
using UnityEngine.UI;


public class ControlVelocidad : MonoBehaviour
{
    public float velocidadmaxima=100.0f;
    public float aceleracion=0.2f;
    public float velocidad;
    public double velocidadrounded;
    private GameObject velocimetro;

    void Start()
    {
        velocimetro = GameObject.Find("Velocimetro");
    }

    void FixedUpdate()
    {
        // Speed can pass velocidadmaxima by less than one aceleracion step, because the check
        // comes before the addition.
        if (velocidad < velocidadmaxima) {
            velocidad = velocidad + aceleracion;
        }
        // Math.Round defaults to rounding halves to even, so 2.5 shows as "2%".
        velocidadrounded = System.Math.Round(velocidad);
        velocimetro.GetComponent<Text>().text = velocidadrounded+"%";
    }

   

}
