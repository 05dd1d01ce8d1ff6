using UnityEngine;

public class followCamera : MonoBehaviour {
    //-------------------->>>>>>>SET SPEED OF CAMERA-------------------------------->>>>>
    public float speed = 50f;
    //--------------------------------------------------------------------------------->>>>

    // Holds the player  we need to follow
    public GameObject objectToFollow;
 
    void Start()
    {   //find the player component
        // Needs an object named exactly "player" at start.
        objectToFollow= GameObject.Find("player");
    }

    // Update is called once per frame
    void Update() {
        // Find the speed the camera should be moved
        float step = speed * Time.deltaTime;

        // Get the pos of the camera so we can rewrite it with the new movement
        Vector3 campos = transform.position;

        // move the camera to the target
        campos.y = Mathf.Lerp(transform.position.y,objectToFollow.transform.position.y + 1,step);

        // rewrite the camera pos with the new data
        transform.position = campos;
    }
}
