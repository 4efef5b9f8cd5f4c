using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{

    private Points p;

    // Use this for initialization
    void Start()
    {
        // Needs an object tagged GameMaster that carries Points; otherwise Start throws.
        p = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<Points>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Player")
        {
            // Destroy takes effect at the end of the frame, so the increment below still runs.
            Destroy(gameObject);
            p.points++;
        }
    }
}
