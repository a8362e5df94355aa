using UnityEngine;

public class IgnoreCollision : MonoBehaviour
{
    public static IgnoreCollision myScript;

    // Use this for initialization
    void Awake()
    {
        myScript = this;
       
    }

    void Start()
    {
        // Requires an object named "PlayerCollider" and a Collider on both; the pair then never
        // collide with each other.
        Physics.IgnoreCollision(GameObject.Find("PlayerCollider").GetComponent<Collider>(), GetComponent<Collider>());
    }
    // Update is called once per frame
    void Update()
    {
    }
}
