/*
 * Loads five food prefabs from Resources into comidas and, when a cloud asks, spawns a random one
 * just above that cloud as its child so it moves with it.
 */
using UnityEngine;

public class instantiateFoods : MonoBehaviour
{
    public GameObject[] comidas;

    // Start is called before the first frame update
    void Start() {
        // The array must already have at least five slots, or these writes throw.
        comidas[0] = Resources.Load("Almondega", typeof(GameObject)) as GameObject;
        comidas[1] = Resources.Load("gelatina", typeof(GameObject)) as GameObject;
        comidas[2] = Resources.Load("Pote", typeof(GameObject)) as GameObject;
        comidas[3] = Resources.Load("Sorvete", typeof(GameObject)) as GameObject;
        comidas[4] = Resources.Load("Torta", typeof(GameObject)) as GameObject;
    }

    public void ElementSpawn(Transform nuvem) {
        Vector3 foodPosition = new Vector3(nuvem.position.x, nuvem.position.y + 1, nuvem.position.z);
        GameObject obj = Instantiate(comidas[Random.Range(0, comidas.Length)], foodPosition, Quaternion.identity);
        obj.transform.SetParent(nuvem);
    }
}
