using UnityEngine;

/// <summary>
/// The scene starts frozen with the game interface hidden.
/// </summary>
public class gameWindow : MonoBehaviour
{
    public GameObject[] objectsUI;

    // Start is called before the first frame update
    void Start() {
        // Ao inicar não está em jogo
        Time.timeScale = 0;

        // Esconder os objetos da interface
        for (int i = 0; i < objectsUI.Length; i++) {
            // Every slot must be assigned, or the loop throws partway through.
            objectsUI[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {
        
    }
}
