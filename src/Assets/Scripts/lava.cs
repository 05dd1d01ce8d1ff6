/*
 * Lava rises each frame toward the player's height, faster when far behind, shows the game-over
 * window when the player touches it and destroys anything else it touches.
 */
using UnityEngine;

public class lava : MonoBehaviour {
    public float speed = .01f;
    public Transform playerPos;
    public GameObject gameoverWindow;
    public float distance;

    // Start is called before the first frame update
    void Start() {
        playerPos = GameObject.Find("player").transform;
    }

    // Update is called once per frame
    void Update() {
        Vector3 PosLimit = new Vector3(this.transform.position.x, playerPos.position.y, 0);
        distance = Vector3.Distance(this.transform.position, playerPos.position);
        this.transform.position = Vector3.MoveTowards(this.transform.position, PosLimit, speed*Time.deltaTime);

        // Speed set here is used by the next frame's move: at a distance of 35 or more it is 8,
        // otherwise 6.
        if (distance >= 35) {
            speed = 8.0f;
        }
        else {
            speed = 6.0f;
        }

        Debug.Log(speed);
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.CompareTag("Player")) {
            gameoverWindow.SetActive(true);
        }
        else {
            Destroy(col.gameObject);
        }
    }
}
