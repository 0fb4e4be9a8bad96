/*
 * Spawns an enemy every 1.5 seconds at one of three spawn points. Each frame the countdown drops
 * by the frame time. When it reaches zero, one of two prefabs and one of three spots are picked at
 * random. The enemy is then created, turned 180 degrees around y, and moved to the spot's current
 * position.
 */
using UnityEngine;

public class SpawnEnemigo : MonoBehaviour
{
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject spot1;
    public GameObject spot2;
    public GameObject spot3;

    private GameObject enemigo;
    private Vector3 VSpot1;
    private Vector3 VSpot2;
    private Vector3 VSpot3;

    private int spotseleccionado;
    private int enemigoSeleccionado;

    public float spawncountdown;
    // Update is called once per frame
    void Update()
    {
        spawncountdown -= Time.deltaTime;

        VSpot1 = new Vector3(spot1.transform.position.x, spot1.transform.position.y, spot1.transform.position.z);
        VSpot2 = new Vector3(spot2.transform.position.x, spot2.transform.position.y, spot2.transform.position.z);
        VSpot3 = new Vector3(spot3.transform.position.x, spot3.transform.position.y, spot3.transform.position.z);

        if (spawncountdown <= 0f)
        {
            // Random.Range with int arguments excludes the upper bound, so the spot is 1, 2 or 3
            // and the enemy pick is 1 or 2, matching the switch cases.
            spotseleccionado = UnityEngine.Random.Range(1, 4);
            enemigoSeleccionado = UnityEngine.Random.Range(1, 3);

            switch (enemigoSeleccionado)
            {
                case 1:
                    {
                        enemigo = Instantiate(enemy1, new Vector3(0, 0, 0), Quaternion.identity);
                        enemigo.transform.Rotate(0, -180, 0);
                        break;
                    }
                case 2:
                    {
                        enemigo = Instantiate(enemy2, new Vector3(0, 0, 0), Quaternion.identity);
                        enemigo.transform.Rotate(0, -180, 0);
                        break;
                    }
            }

            switch (spotseleccionado)
            {
                case 1:
                    {
                        enemigo.transform.position = VSpot1;
                        break;
                    }
                case 2:
                    {
                        enemigo.transform.position = VSpot2;
                        break;
                    }
                case 3:
                    {
                        enemigo.transform.position = VSpot3;
                        break;
                    }
            }
            // This resets to a fixed 1.5 rather than adding, so any overshoot below zero is
            // dropped, and the inspector value only sets the first delay.
            spawncountdown = 1.5f;
        }
    }
}
