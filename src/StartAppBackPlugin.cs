using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartAppWrapper.loadAd();	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Quits only when StartApp reports that it did not handle the back press.
            if (!StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }
        }
    }

    void exit()
    {
        Application.Quit();
    }
}
