/*
 * Scene switching for UI buttons: loadScene shows the loading screen while loading asynchronously,
 * and retry reloads synchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loadingScript : MonoBehaviour
{
    public GameObject loadingScreen;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    public void loadScene(int sceneId) {
        StartCoroutine(LoadSceneAsync(sceneId));
    }

    public void retry(int sceneId) {
        SceneManager.LoadScene(sceneId);
    }

    /// <summary>
    /// Waits one frame at a time until the load finishes; nothing here hides the loading screen
    /// again.
    /// </summary>
    IEnumerator LoadSceneAsync(int sceneId) {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneId);
        loadingScreen.SetActive(true);

        while (!operation.isDone) {
            yield return null;
        }
    }
}
