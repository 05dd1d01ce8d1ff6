/*
 * Keeps a count raised by aumentarScore and rewrites the text with it every frame.
 */
using UnityEngine;
using TMPro;

public class showScore : MonoBehaviour
{
    public TextMeshProUGUI m_text;

    public int score = 0;

    public void aumentarScore() {
        this.score += 1;
    }

    private void Update() {
        this.m_text.text = score.ToString();
    }
}
