/*
 * Spawns one of the first three obstacles 8.5 units above the given point, at a whole-number x
 * from -8 to 7.
 */
using UnityEngine;

public class obstacleGenerator : MonoBehaviour {
    public GameObject[] obstacles;
    private Vector3 obstaclePos;
    
    public void generateObstacle(Transform endPoint) {
        this.obstaclePos = new Vector3(Random.Range(-8, 8), endPoint.position.y + 8.5f, 0);
        
        Instantiate(obstacles[Random.Range(0, 3)], obstaclePos, Quaternion.identity);
    }
}
