/*
 * Copies two direction flags, set by other code, onto the moveleft and moveright bools of the
 * object's Animator every frame, so the ship's animation follows the held button.
 */
using UnityEngine;

public class AnimacionesNave : MonoBehaviour {
    public string estado = "parado";
    public bool botonizquierda;
    public bool botonderecha;

    private float tiempoanimacion;
    
// Update is called once per frame
    void Update() {
        tiempoanimacion -= Time.deltaTime;
        // Left wins when both flags are true. When neither is true, both bools are cleared to
        // return to idle.
        if (botonizquierda) {
            gameObject.GetComponent<Animator>().SetBool("moveleft", true);
            gameObject.GetComponent<Animator>().SetBool("moveright", false);
        }
        else if (botonderecha) {
            gameObject.GetComponent<Animator>().SetBool("moveleft", false);
            gameObject.GetComponent<Animator>().SetBool("moveright", true);
        }
        else {
            gameObject.GetComponent<Animator>().SetBool("moveright", false);
            gameObject.GetComponent<Animator>().SetBool("moveleft", false);
        }
    }
}
