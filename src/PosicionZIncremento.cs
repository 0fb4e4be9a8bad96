using UnityEngine;

public class PosicionZIncremento : MonoBehaviour
{

    float posicioninicialz;
    Vector3 posicionobjeto;
    float posicionjugadorz;
    public GameObject jugador;    //Lee la posición actual del jugador

    void Start()
    {
        posicioninicialz = gameObject.transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        posicionjugadorz = jugador.transform.position.z;
        // z becomes the start z plus the player's current z, so the object moves forward with the
        // player. x and y stay unchanged.
        posicionobjeto = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, posicioninicialz + posicionjugadorz);
        gameObject.transform.position = posicionobjeto;
    }
}
