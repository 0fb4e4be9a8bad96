/*
 * Destroys its own object one second after it enters the trigger of an object named
 * "DestruyeObjetos".
 */
using UnityEngine;

public class DestruyeObjetoT : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "DestruyeObjetos")
        {
            Destroy(gameObject, 1);
        }
    }
}
