using UnityEngine;

/// <summary>
/// Lets the player pass up through the platform and stand on it from above.
/// </summary>
public class pularDebaixo : MonoBehaviour {
    // Get position
    public Transform groundCheck; 
    private Transform solidArea; 

    public BoxCollider2D col;

    // Start is called before the first frame update
    void Start() {
        groundCheck = GameObject.Find("groundCheck").transform;
        col = GetComponent<BoxCollider2D>();
        this.solidArea = transform.Find("solidArea");
    }

    // Update is called once per frame
    void Update() {
        // While the player's feet are below the solid area the collider is a trigger; at or above
        // it, it becomes solid.
        if (groundCheck.position.y < this.solidArea.position.y) {
            this.col.isTrigger = true;
        }
        else {
            this.col.isTrigger = false;
        }
    }
}
