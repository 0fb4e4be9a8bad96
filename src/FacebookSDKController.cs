using UnityEngine;
using Facebook.Unity;

public class FacebookSDKController : MonoBehaviour

{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
   //Cuando se inicia el inicio del script, si FB no esta inicializado hace los iniciales , sino inicializa la activacion
   private void Awake(){
       // Activation is sent once now if the SDK is ready, otherwise once Init completes.
       if(FB.IsInitialized)
            FB.ActivateApp();
       else
           FB.Init(()=>
           {
               FB.ActivateApp();
           });
   }

   private void OnApplicationPause(bool pauseStatus)
   {
       // False means the app is resuming, so each return to the foreground counts as another
       // activation.
       if(!pauseStatus)
       {
           if(FB.IsInitialized)
              FB.ActivateApp();
            else
              FB.Init(()=>
              {
                  FB.ActivateApp();
              });
       }
   }
}
