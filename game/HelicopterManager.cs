/*
 * Flies a helicopter toward the player and then keeps it hovering and firing until it crashes.
 * Start schedules DroneFly, which moves the helicopter along a straight line toward the player's
 * current position and adds an offset from two animation curves. When the line is finished or the
 * player is within range, DroneFly hands over, once, to two repeating invokes: DroneFlywhenShoot
 * hovers around the last flight position and DroneShooting fires raycast-checked bullets.
 * ApplyDamage brings health to zero and calls CrashLand, which cancels every invoke and lets
 * physics drop the helicopter.
 */
using UnityEngine;
public class HelicopterManager : MonoBehaviour
{
    RaycastHit hit;
    /// <summary>
    /// Element 0 gives the sideways x offset and element 1 the height offset during the approach,
    /// so the array needs at least two curves.
    /// </summary>
    [SerializeField]
    AnimationCurve[] mAnimationCurves;
		
	  [SerializeField]
		private Transform Helicopter;
		[SerializeField]
		private Transform PlayerPos;
		public float HelicopterHealth=100;
		public float HelicopterStartDelay = 1.0f;
		private Vector3 mvStartPos;
		private Vector3 mvEndPos;
		/// <summary>
		/// Last position reached on the approach path; DroneFlywhenShoot uses it as the centre of
		/// its hover pattern.
		/// </summary>
		private Vector3 mvTempPos;
		private Vector3 startPosition;
		private Vector3 currentPosition;
		/// <summary>
		/// Approach progress, where 0 is the start position and 1 is the player.
		/// </summary>
		private float mfTime = 0;
		private float mfCurvetime = 0;
		private float mfCurvetime1 = 0;
		private float mfCurvetime2 = 0;
		private float mfCurvetime3 = 1;
		public float Player_Offset;
		public float ShootHoverspeed;	    
		/// <summary>
		/// Phase of the hover sine wave, advanced by ShootHoverspeed.
		/// </summary>
		private float counter = 0;
		public float SideHoverMovementOffset;
		public float ForwardHoverMovementOffset;
		public float OffsetDistance;
		public float Helicopterspeed;
		private float Dist = 0;
		private Vector3 temppos;
		public GameObject Bullet;
		public GameObject Bullet_Pos1;
		public GameObject Bullet_Pos2;
		public GameObject Muzzle_Effect;
		/// <summary>
		/// Guard that lets the switch from flying to shooting happen only once.
		/// </summary>
		public bool IsHelicopterShooting=true;
		public GameObject CrashParticle;
		private GameObject CrashEffect;
		/// <summary>
		/// DroneFly first runs after HelicopterStartDelay seconds and then repeats every 0.025
		/// seconds.
		/// </summary>
		void Start()
		{
				PlayerPos = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
				mvEndPos = PlayerPos.position;
				mvStartPos = Helicopter.position;
				currentPosition = Vector3.zero;
				counter = 0;
				InvokeRepeating("DroneFly", HelicopterStartDelay, 0.025f);
		}
    
    /// <summary>
    /// With start (0,0,0), end (10,0,0) and time 0.25 this returns (2.5,0,0); times above 1 would
    /// go past the end.
    /// </summary>
    Vector3 LinearMove(Vector3 pStart, Vector3 pEnd, float pTime)
    {
        return pStart + ((pEnd - pStart) * pTime);
    }


	  int cnt;
    /// <summary>
    /// Rotates about the local z axis by amount degrees per second, scaled by the frame time.
    /// </summary>
    void DroneTiltRight(int amount)
    {
        transform.Rotate(Vector3.forward * amount * Time.deltaTime);
    }

    void DroneTiltLeft(int amount)
    {
        transform.Rotate(Vector3.back * amount * Time.deltaTime);

    }
		//Crash While exploding
		void OnCollisionEnter(Collision Coll)
		{
        // Any collision spawns the crash effect as a child of this object and destroys the object
        // one second later.
        CrashEffect = Instantiate(CrashParticle, transform.position, Quaternion.identity);
        CrashEffect.transform.parent = gameObject.transform;   
        Destroy(gameObject,1);
		}
    void CrashLand()
    {        
        // Stops DroneFly, DroneShooting and DroneFlywhenShoot, so the helicopter no longer moves
        // or fires by script.
        CancelInvoke();
        CrashEffect = Instantiate(CrashParticle, transform.position, Quaternion.identity);
        CrashEffect.transform.parent = gameObject.transform; 
        // The added Rigidbody hands the falling helicopter to physics, pushed sideways and spun by
        // the impulses below.
        transform.gameObject.AddComponent<Rigidbody>();     //Add Rigid body
        transform.gameObject.GetComponent<Rigidbody>().centerOfMass=new Vector3(0,0,3);
        transform.gameObject.GetComponent<Rigidbody>().AddForce(-10, 0, 0, ForceMode.Impulse); //Add Force
        transform.gameObject.GetComponent<Rigidbody>().AddTorque(0.2f, 6.8f, 2, ForceMode.Impulse);//Add Torque
				// Takes this enemy out of the current wave and lets the level re-check the enemies
				// that remain.
				Level_Info.myScript.Enemies_in_Wave.Remove(this.gameObject);
				Level_Info.myScript.checkEnemies();
        GetComponent<MapMarker>().isActive = false;
        
    }

		/// <summary>
		/// With 100 health and hits of 30, health falls to 10 after three hits and to -20 on the
		/// fourth, which triggers the crash.
		/// </summary>
		public void ApplyDamage(int DamageValue)
    {
        HelicopterHealth = HelicopterHealth - DamageValue;
        if (HelicopterHealth <= 0)
        {
            CrashLand();
        }
    }
    /// <summary>
    /// Hovers facing the player: x = sin(counter)·S/2 and z works out to F·|cos(counter)|, where S
    /// is SideHoverMovementOffset and F is ForwardHoverMovementOffset. With S = 4 and F = 1,
    /// counter 0 gives (0, 1) and counter π/2 gives (2, 0).
    /// </summary>
    void DroneFlywhenShoot()
    {
        Helicopter.LookAt(PlayerPos);
        startPosition = mvTempPos;
        //speed of sin wave
        counter += ShootHoverspeed * Time.deltaTime;
        //Left Right Side movement
        currentPosition.x = Mathf.Sin(counter) * (SideHoverMovementOffset / 2);
        //Forward Backward Side movemnt
        currentPosition.z = Mathf.Sqrt(Mathf.Pow(SideHoverMovementOffset / 2, 2) - Mathf.Pow(currentPosition.x, 2)) / (SideHoverMovementOffset / 2 / ForwardHoverMovementOffset);
        Helicopter.position = currentPosition + startPosition;
    }
    /// <summary>
    /// Random.Range(-Player_Offset, Player_Offset) shifts the ray origin sideways, so aim scatters.
    /// The ray checks 100 units along the helicopter's facing, and only a hit spawns bullets and
    /// muzzle flashes at both gun points.
    /// </summary>
    void DroneShooting()
    {
        if (Physics.Raycast(transform.position + Vector3.right * Random.Range(-Player_Offset, Player_Offset), transform.forward * 200, out hit, 100))
        {
			      GameObject MyBullet = Instantiate(Bullet, Bullet_Pos1.transform.position, Bullet.transform.localRotation);
			      MyBullet.transform.parent = Bullet_Pos1.transform;
			      MyBullet.transform.localPosition = Vector3.zero;
			      
				    GameObject myMuzzle_Effect = Instantiate(Muzzle_Effect, Bullet_Pos1.transform.position, Quaternion.identity);
					  myMuzzle_Effect.transform.parent = Bullet_Pos1.transform;
				    myMuzzle_Effect.transform.localPosition = Vector3.zero;
				    myMuzzle_Effect.transform.localRotation=Quaternion.identity;
				    
						
					  GameObject myMuzzle_Effect1 = Instantiate(Muzzle_Effect, Bullet_Pos2.transform.position, Quaternion.identity);
					  myMuzzle_Effect1.transform.parent = Bullet_Pos2.transform;
					  myMuzzle_Effect1.transform.localPosition = Vector3.zero;
				    myMuzzle_Effect1.transform.localRotation=Quaternion.identity;
				    
				    
						GameObject MyBullet2 = Instantiate(Bullet, Bullet_Pos2.transform.position, Bullet.transform.localRotation);
			      MyBullet2.transform.parent = Bullet_Pos2.transform;
			      MyBullet2.transform.localPosition = Vector3.zero;  
			      
			      
			      // Draws a new random offset, so the debug ray can differ from the ray that was
			      // cast.
			      Debug.DrawRay(transform.position + Vector3.right * Random.Range(-Player_Offset, Player_Offset), transform.forward * 100, Color.red);
			      
			      if (hit.transform.tag == "Player" && PlayerManager.myScript.PlayerHealth > 0)
            {
                Debug.Log("----Helicapter Shooting Player");
                int[] mDamageArr = { 15, 25, 30 };
                 // The upper bound of the int Range is exclusive, so rnd is 0 or 1 and the damage
                 // dealt is 15 or 25.
                 int rnd = Random.Range(0, mDamageArr.Length-1);
                PlayerManager.myScript.PlayerDamage(mDamageArr[rnd]);
            }
        }
    }
    void Update()
    {
    }
    /// <summary>
    /// Alternates on each call: an odd count tilts left, and an even count tilts right and resets
    /// the count.
    /// </summary>
    void TiltDrone()
    {
        cnt++;
        if (cnt % 2 == 0)
        {
            DroneTiltRight(5);
            cnt = 0;
        }
        else
        {
            DroneTiltLeft(5);
        }
    }
    /// <summary>
    /// Runs every 0.025 seconds until the switch to shooting.
    /// </summary>
    void DroneFly()
    {
        Helicopter.LookAt(PlayerPos);
        Dist = Vector3.Distance(PlayerPos.transform.position, transform.position);  //Check for player Distance
        // Ends the approach when progress reaches 1 or the player comes within OffsetDistance. The
        // check runs before this tick's movement, so the rest of this call still executes.
        if (mfTime >= 1 || Dist <= OffsetDistance)
        {
            if (IsHelicopterShooting == true)
            {
                // Random.Range with integer arguments excludes the upper bound, so the fire
                // interval is 1 second.
                InvokeRepeating("DroneShooting", 1, Random.Range(1, 2));
                InvokeRepeating("DroneFlywhenShoot", 0.1f, 0.1f);
                IsHelicopterShooting = false;
                CancelInvoke("DroneFly");
            }
            
        }
        // Movement to the Target AND Walk towards the Target
        mvEndPos = PlayerPos.position;
        // Each tick advances progress by Helicopterspeed plus about 0.001 from the branches below.
        // For example, 0.004 per tick reaches 1 after about 200 ticks, or 5 seconds.
        mfTime += Helicopterspeed;
        if (mfTime <= 1)
        {
            Helicopter.position = LinearMove(mvStartPos, mvEndPos, mfTime);
            mvTempPos = Helicopter.position;
            if (mfTime <= 0.1f)
            {
                mfTime += 0.001f;
            }
            else if (mfTime >= 0.1f && mfTime <= 0.2f)
            {
                mfTime += 0.001f;
            }
            else if (mfTime >= 0.2f && mfTime <= 0.3f)
            {
                mfTime += 0.001f;
            }
            else if (mfTime >= 0.3 && mfTime <= 0.4)
            {
                mfTime += 0.0009f;
            }
            else if (mfTime >= 0.4 && mfTime <= 0.5)
            {
                mfTime += 0.001f;
            }
            else if (mfTime >= 0.5 && mfTime <= 0.6)
            {
                mfTime += 0.001f;
            }
            else if (mfTime >= 0.6 && mfTime <= 0.7)
            {
                mfTime += 0.001f;
            }
            else
            {
                mfTime += 0.001f;
            }
       
            // Curve offsets are added on top of the straight-line position. mfCurvetime1 grows by
            // 0.001 per tick, separately from mfTime.
            mvTempPos.y = mvTempPos.y + 5.0f * mAnimationCurves[1].Evaluate(mfCurvetime1);
            mvTempPos.x = mvTempPos.x + 5.0f * mAnimationCurves[0].Evaluate(mfCurvetime1);
            mfCurvetime1 += 0.001f;
            Helicopter.position = mvTempPos;
        }	
    }
}
