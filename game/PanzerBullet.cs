/*
 * Moves a projectile each frame toward a point BulletRange along its parent's negative z axis. On
 * any collision it spawns an explosion effect, sets off barrels and land mines within Exp_Radius,
 * damages the player by distance, then destroys itself.
 */
using UnityEngine;

public class PanzerBullet : MonoBehaviour {

    public static PanzerBullet myScript;
    public float BulletSpeed;
    public float BulletRange;

    public GameObject Explosion_Part;

    public float Disable_Delay;
    public float Exp_Radius;
    public float DistanceFromPlayer;

    void Awake()
    {
        myScript = this;
    }

	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // MoveTowards never overshoots, so the bullet halts at the range point unless it hits
        // something first.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, Vector3.back * BulletRange, BulletSpeed * Time.deltaTime);
	}

    void OnCollisionEnter(Collision Obj)
    {

        Collider[] Colliders = Physics.OverlapSphere(transform.position, Exp_Radius);
        Instantiate(Explosion_Part, transform.position, Quaternion.identity);
        foreach (Collider hit in Colliders)
        {

            // Contains matches any tag holding this text, unlike the exact player check.
            if (hit.transform.tag.Contains("Barrel_Exp"))
            {
                hit.transform.GetComponent<BarrelManager>().Explosion_Call();

            }
            if (hit.transform.tag.Contains("LandMine_Exp"))
            {
                hit.transform.GetComponent<LandMineManager>().Explosion_Call();

            }
            if (hit.transform.tag == "Player")
            {
                DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position, hit.transform.position);

                print("Player Got Effect");
                // Closer means more damage; for example, radius 5 at distance 2 gives (5 - 2) * 20
                // = 60, truncated to int.
                PlayerManager.myScript.PlayerDamage((int)((Exp_Radius - DistanceFromPlayer) * 20));

            }



        }


        Disable_Bullet();

    }
    void Disable_Bullet()
    {
        Destroy(gameObject);
    }

}
