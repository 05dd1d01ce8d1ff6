/*
 * Each cloud may spawn food on its parent at start and, on the first player contact, asks the
 * obstacle generator for a new obstacle above itself.
 */
using UnityEngine;

public class cloudInteraction : MonoBehaviour {
    public GameObject obstacleHitbox;
    public GameObject foodgenerator;
    public bool generated;
    public int generateFood;

    // Start is called before the first frame update
    void Start() {
        foodgenerator = GameObject.Find("foodgenerator");
        obstacleHitbox = GameObject.Find("obstaclehitbox");
        generated = false;
        // The integer range excludes 4, giving 1 to 3, so food appears only on 3: one chance in
        // three.
        generateFood = Random.Range(1, 4);

        if (generateFood >= 3) {
            foodgenerator.GetComponent<instantiateFoods>().ElementSpawn(this.transform.parent);
        }
    }

    public void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.CompareTag("Player") && (!this.generated)) {
            obstacleHitbox.GetComponent<obstacleGenerator>().generateObstacle(this.transform);
            this.generated = true;
        }
    }
}
