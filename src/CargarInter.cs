using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CargarInter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        print("aaa CargarBanner:Onstart();");
        // Subject to the once-a-minute limit, so entering this scene often does not always show an
        // ad.
        AdmobController.cargarInter();
    }
    private void OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
