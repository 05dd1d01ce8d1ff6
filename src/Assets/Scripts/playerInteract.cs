/*
 * When the player touches food, the food is removed and the score raised by one.
 */
using UnityEngine;

public class playerInteract : MonoBehaviour {

    public GameObject score;

    private void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.CompareTag("Comida")) {
            Destroy(col.gameObject);
            score.GetComponent<showScore>().aumentarScore();
        }
    }
}
