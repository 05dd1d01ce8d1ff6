/*
 * Ends the application when exitApp is called; Unity ignores this in the editor.
 */
using UnityEngine;

public class quit : MonoBehaviour {
    public void exitApp() {
        Application.Quit();
    }
}
