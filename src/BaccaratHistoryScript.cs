/*
 * Closes this popup by destroying its object, or quits the application.
 */
using UnityEngine;

public class BaccaratHistoryScript : MonoBehaviour {

	public void CloseButtonClick(){
        GameObject.Destroy (this.gameObject);
	}
    public void CloseAndQuit()
    {
        Application.Quit();
    }
}
