using UnityEngine;

/// <summary>
/// Moves back and forth between sibling objects named "start" and "end" under the same parent.
/// </summary>
public class platform : MonoBehaviour {
    // Start position and end position
    public Transform startPoint;
    public Transform endPoint;
    public float speed = 3.0f; // Platform speed
    /// <summary>
    /// Holds a copy of the point's position taken at the moment of switching, not a live reference.
    /// </summary>
    private Vector2 target; // Direction where the platform is going to move

    public GameObject parentController;

    // Start is called before the first frame update
    void Start() {
        this.parentController = this.transform.parent.gameObject;
        this.startPoint = this.parentController.transform.Find("start");
        this.endPoint = this.parentController.transform.Find("end");

        target = endPoint.position;
    }

    // Update is called once per frame
    void Update() {
        // Change direction
        if (Vector2.Distance(transform.position, startPoint.position) < 0.1f) {
            // The 0.1 tolerance decides arrival, since MoveTowards stops exactly on the point.
            target = endPoint.position;
        }
        if (Vector2.Distance(transform.position, endPoint.position) < 0.1f) {
            target = startPoint.position;
        }

        // Move to target
        transform.position = Vector2.MoveTowards(transform.position, target, speed * Time.deltaTime);
    }

    /// <summary>
    /// The player and food are parented to the platform so they ride along with it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col) {
        if (col.CompareTag("Player")){
            col.transform.SetParent(this.transform);
        }
        else if (col.CompareTag("Comida")) {
            col.transform.SetParent(this.transform);
        }
    }

    /// <summary>
    /// Only the player is unparented on exit; food stays attached to the platform.
    /// </summary>
    void OnTriggerExit2D(Collider2D col) {
        if (col.CompareTag("Player")){
            col.transform.SetParent(null);
        }
    }
}
