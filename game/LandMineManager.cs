/*
 * Explosion_Call spawns an explosion copy where the mine lies, then destroys the mine.
 */
using UnityEngine;

public class LandMineManager : MonoBehaviour
{
    public GameObject Explosion_Part;

    public void Explosion_Call()
    {
        Instantiate(Explosion_Part, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
