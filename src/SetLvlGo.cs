using UnityEngine;
using UnityEngine.UI;

public class SetLvlGo : MonoBehaviour
{
    public GameObject goes;
    int nivelActual;
    // Start is called before the first frame update

    void Start()
    {
        // Level saved by LevelManager.LoadLevel; 0 when no level was saved.
        nivelActual = PlayerPrefs.GetInt("nivel", 0);
        goes.GetComponent<Text>().text = "Level " + nivelActual;
    }
}
