using UnityEngine;

/// <summary>
/// Holds this object at the player's height every frame while keeping its own x and z.
/// </summary>
public class barreiras : MonoBehaviour
{
    public Transform player;

    // Start is called before the first frame update
    void Start() {
        // Needs an object named exactly "player" in the scene when this starts.
        player = GameObject.Find("player").transform;
    }

    // Update is called once per frame
    void Update() {
        this.transform.position = new Vector3(this.transform.position.x, player.position.y, this.transform.position.z);
    }
}
