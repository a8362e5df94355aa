/*
 * Drives a bombing drone that drops a Bomb every Bomb_Delay seconds while a 0.01 s repeating check
 * turns it toward the Player. When the player is within 20 ground units ahead of it, or behind its
 * facing, it flies along a fixed ground-plane line for 10 seconds. It then teleports to
 * SpawnPoints and resumes checking, and each switch cancels one repeating call and starts the
 * other. Lethal damage through ApplyDamage, or the A key, runs CrashLand, which stops every timer
 * and hands the body to physics.
 */
using UnityEngine;
using System.Collections;

public class DroneTest : MonoBehaviour
{
    public Transform SpawnPoints;
    public GameObject Bomb;

    public GameObject CrashParticle;

    public GameObject Player;

    public float Plane_Health;
    public float Bomb_Delay;
    public float Aircraft_Speed;

    private float Distance;

    private float RotationY;

    private float timeToComplete;

    private Vector3 Aircraft_Direction;
    private Vector3 Offset_Direction;

    private Vector3 Crash_Direction;

    private void Start()
    {
        InvokeRepeating("GotoTarget", 0.01f, 0.01f);
        InvokeRepeating("DropBomb", Bomb_Delay, Bomb_Delay);
    }


    private void GotoTarget()
    {
        Aircraft_Direction = Player.transform.position - transform.position;

        Vector2 PlayerGroundPos = new Vector2(Player.transform.position.x, Player.transform.position.z);
        Vector2 AircraftGroundPos = new Vector2(transform.position.x, transform.position.z);

        Distance = Vector2.Distance(PlayerGroundPos, AircraftGroundPos);

        // Re-aims only when ground distance is within 0.2 of a multiple of 5, e.g. 15.1 gives 0.1
        // and turns, 17 gives 2 and does not; the aim point is 10 units above the player.
        if (Distance % 5 <= 0.2f)
        {
            transform.LookAt(Player.transform.position + Vector3.up * 10f);
        }

        // A positive dot product means the player lies in front of the drone's forward direction.
        if (Vector3.Dot(Aircraft_Direction, transform.forward) > 0)
        {
            if (Distance <= 20f)
            {
                // Captured once: the drone heads toward a point 2 units behind the player along -z
                // and does not re-aim during the pass.
                Offset_Direction = Player.transform.position + Vector3.back * 2f - transform.position;
                InvokeRepeating("GotoTargetOffset", 0.01f, 0.01f);
                StartCoroutine("GotoBase");
                CancelInvoke("GotoTarget");
            }
        }
        else
        {
            Debug.Log("BACKKKK");
            Offset_Direction = Player.transform.position + Vector3.back *2f - transform.position;
            InvokeRepeating("GotoTargetOffset", 0.01f, 0.01f);
            StartCoroutine("GotoBase");
            CancelInvoke("GotoTarget");
        }
    }

    private void GotoTargetOffset()
    {
        // Only x and z move, and the vector is not normalised, so ground speed grows with the
        // distance captured at the switch.
        transform.Translate(Offset_Direction.x * Aircraft_Speed * Time.deltaTime,0, Offset_Direction.z * Aircraft_Speed * Time.deltaTime, Space.World);
    }

    private IEnumerator GotoBase()
    {
        yield return new WaitForSeconds(10);
        transform.position = SpawnPoints.position;
        CancelInvoke("GotoTargetOffset");
        InvokeRepeating("GotoTarget", 0.01f, 0.01f);
        StopCoroutine("GotoBase");
    }

    private void DropBomb()
    {
        Instantiate(Bomb, transform.position, Quaternion.identity);
    }

    private void CrashLand()
    {
        Instantiate(CrashParticle, transform.position, Quaternion.identity);
        // The Rigidbody is added before the impulses so they have a body to act on; the torque and
        // forward push make the fall tumble.
        transform.gameObject.AddComponent<Rigidbody>();
        transform.gameObject.GetComponent<Rigidbody>().AddTorque(1, 1, 0, ForceMode.Impulse);
        transform.gameObject.GetComponent<Rigidbody>().AddForce(0, 0, 1, ForceMode.Impulse);
        CancelInvoke("DropBomb");
        CancelInvoke("GotoTarget");
        StopCoroutine("GotoBase");
        CancelInvoke("GotoTargetOffset");
        Destroy(gameObject, 5f);
    }

    /// <summary>
    /// A shot-down drone crashes at 0 health or below.
    /// </summary>
    public void ApplyDamage(int DamageValue)
    {
        Plane_Health = Plane_Health - DamageValue;
        if (Plane_Health <= 0)
        {
            CrashLand();
        }
    }

    private void CrashExplode()
    {
        Instantiate(CrashParticle, transform.position, Quaternion.identity);
        Destroy(gameObject, 5f);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            CrashLand();
        }
    }
}
