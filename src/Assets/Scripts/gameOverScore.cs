using UnityEngine;
using TMPro;

/// <summary>
/// Copies the score text once, when this object first becomes active.
/// </summary>
public class gameOverScore : MonoBehaviour
{
    public TextMeshProUGUI thisText;
    public TextMeshProUGUI m_text;
    // Start is called before the first frame update
    void Start() {
        thisText.text = m_text.text;
    }
}
