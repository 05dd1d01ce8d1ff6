/*
 * Pauses and resumes play by setting the time scale to 0 or 1, showing or hiding the pause window
 * and giving the listed UI objects the opposite visibility.
 */
using UnityEngine;

public class pauseController : MonoBehaviour
{
    public GameObject pauseWindow;
    public GameObject[] objectsUI;

    public void pauseTrue() {
        Time.timeScale = 0;
        pauseWindow.SetActive(true);

        for (int i = 0; i < objectsUI.Length; i++) {
            objectsUI[i].SetActive(false);
        }
    }

    public void pauseFalse() {
        Time.timeScale = 1;
        pauseWindow.SetActive(false);

        for (int i = 0; i < objectsUI.Length; i++) {
            objectsUI[i].SetActive(true);
        }
    }
}
