using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CargarBanner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        print("aaa CargarBanner:Onstart();");
        // The banner is built when this object starts and lasts until it is disabled.
        AdmobController.MostrarBanner();
    }
    private void OnDisable()
    {
        print("aaa CargarBanner:OnDisable();");
        // Disabling the object, including by unloading its scene, destroys the banner.
        AdmobController.ocultarBanner();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
