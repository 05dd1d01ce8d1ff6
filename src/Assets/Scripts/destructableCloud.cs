using UnityEngine;

/// <summary>
/// Fades this cloud out when the player touches it.
/// </summary>
public class destructableCloud : MonoBehaviour {
    private Animator anim;
    
    private void OnTriggerEnter2D(Collider2D col) {
        if (col.CompareTag("Player")) {
            anim.SetTrigger("fade");
            // The two second delay gives the "fade" animation time to play before removal.
            Destroy(gameObject, 2f);
        }
    }

    // Start is called before the first frame update
    void Start() {
        anim = gameObject.GetComponent<Animator>();        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
