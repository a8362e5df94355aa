/*
 * Drives a player weapon through a main-camera aim ray. Each frame, Update casts that ray to tint
 * the crosshair, show the aimed target's health bar and swap a living enemy's mesh, remembering it
 * in TempObj so it can be swapped back. Firing is the shot entry point: it clears Is_ReadyToFire,
 * then either runs Call_Fire or asks TPS_Controls to reload once FiredBullets reaches
 * MagazineSize. Call_Fire casts the same ray, applies damage or triggers an explosion by the hit
 * tag, spawns effects and re-arms through a delayed FiringTrue. MagazineFill resets the count.
 */
using UnityEngine;

public class WeaponManger : MonoBehaviour {


	/// <summary>
	/// Assigned in Awake, so the last instance to wake is the one reached through this static
	/// field.
	/// </summary>
	public static WeaponManger myScript;

	/// <summary>
	/// Cleared at the start of Firing and set back only by FiringTrue, which runs through Invoke
	/// after a shot or after MagazineFill; Firing itself never reads this flag.
	/// </summary>
	public bool Is_ReadyToFire=false;
	/// <summary>
	/// Compared with FiredBullets; with a value of 0 the very first Firing call goes straight to
	/// the reload branch.
	/// </summary>
	public int MagazineSize;

	/// <summary>
	/// Seconds between a shot and the FiringTrue call that re-arms the weapon.
	/// </summary>
	public float BulletDelay;
	[Tooltip("Weapon Number for Animation 0 or 2.")]
	public float WeaponType;




	/// <summary>
	/// Spawned once per Call_Fire and parented under MuzzleSplashPos, whose rotation also orients
	/// the tracer line.
	/// </summary>
	public GameObject MuzzleSplash;
	public GameObject MuzzleSplashPos;

	/// <summary>
	/// These clone fields hold only the most recent instance and are overwritten on every shot.
	/// </summary>
	[HideInInspector]
	public GameObject MuzzleSplashClone;

	[HideInInspector]
	public  GameObject ImpactClone;

	[HideInInspector]
	public  GameObject BulletLineClone;


	/// <summary>
	/// Call_Fire picks these by hit tag: Iron for vehicles and aircraft, Concrete for Road and
	/// Untagged, SoftBody for any other tag.
	/// </summary>
	public GameObject Imapact_SoftBody;
	public GameObject Imapact_Iron;
	public GameObject Imapact_Wood;
	public GameObject Imapact_Concrete;
	/// <summary>
	/// Call_Fire reads indices 0 and 5, so the array needs at least six entries.
	/// </summary>
	public GameObject[] Impacts_Blood;

	/// <summary>
	/// Tracer spawned at this object's position on each hit and moved by iTween to the hit point.
	/// </summary>
	public GameObject BulletLine;



	/// <summary>
	/// Shots since the last MagazineFill; Call_Fire increments it before deciding whether to
	/// request a reload.
	/// </summary>
	[HideInInspector]
	public   int FiredBullets = 0;
	/// <summary>
	/// Switches aircraft, drone, helicopter and enemy body-part hits to the higher damage tables,
	/// and shows the reload ring after every shot.
	/// </summary>
	public bool Is_Sniper=false;



	/// <summary>
	/// Last living enemy collider whose mesh Update switched to 1; it is switched back to 0 when
	/// the aim moves onto other tags, and the field is not cleared afterwards.
	/// </summary>
	public GameObject TempObj;

	// Use this for initialization

	void Awake()
	{
		myScript=this;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Without a main camera the whole aim check is skipped, leaving the crosshair and health
		// bar as they were.
		if (Camera.main!=null) {
			
			RaycastHit hit = new RaycastHit();
			Ray ray;
			
			ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward * 1000);
			
			Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 100 , Color.blue);
			
			
			// The maxDistance of 1000 sets the range; scaling the direction by 100 only fixes its
			// heading.
			if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward * 100 , out hit ,1000)) {
				
				// Contains is a substring test, so body-part tags such as "Enemy_Head" also land
				// here; the tags are tested in this order and the first match wins.
				if (hit.transform.tag.Contains("Enemy")) {
					
					if(Crosshair.myScript!=null){
						Crosshair.myScript.ApplyColor(true);
					}
					// GetComponentInParent starts with the hit object itself, so the EnemyStatus
					// may sit on the collider or on any ancestor.
					if(hit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth>0){
						hit.transform.GetComponentInParent<EnemyStatus>().ChangeMeshTo(1);
						TempObj=hit.transform.gameObject;
						// Health is divided by 100 for the bar, which treats 100 as full health.
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth/100);
						
					}
				}
				else if(hit.transform.tag.Contains("Panzer")){
					
					if(Crosshair.myScript!=null){
						Crosshair.myScript.ApplyColor(true);
					}
					if(hit.transform.GetComponent<PanzerManager>()!=null && hit.transform.GetComponent<PanzerManager>().Panzer_Health>0){
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<PanzerManager>().Panzer_Health/100);
					}
					// Because GetComponentInParent also checks the hit object itself, a
					// PanzerManager on the collider satisfies both checks and the bar is set twice
					// to the same value.
					if(hit.transform.GetComponentInParent<PanzerManager>()!=null && hit.transform.GetComponentInParent<PanzerManager>().Panzer_Health>0){
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<PanzerManager>().Panzer_Health/100);
					}
				}
				else if(hit.transform.tag.Contains("GunTruck_Ammo")){
					
					if(Crosshair.myScript!=null){
						Crosshair.myScript.ApplyColor(true);
					}
					if(hit.transform.GetComponent<VehicleAmmoManager>()!=null && hit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health>0){
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health/100);
					}
					if(hit.transform.GetComponentInParent<VehicleAmmoManager>()!=null && hit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health>0){
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health/100);
					}
				}
				else if(hit.transform.tag.Contains("AirCraft")){
					
					if(Crosshair.myScript!=null){
						Crosshair.myScript.ApplyColor(true);
					}
					// Tags containing "AirCraft" read DroneTest health, while the "Drone" branch
					// below reads HelicopterManager.
					if(hit.transform.GetComponent<DroneTest>()!=null && hit.transform.GetComponent<DroneTest>().Plane_Health>0){
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<DroneTest>().Plane_Health/100);
					}
					
				}
				else if(hit.transform.tag.Contains("Drone")){
					
					if(Crosshair.myScript!=null){
						Crosshair.myScript.ApplyColor(true);
					}
					if(hit.transform.GetComponent<HelicopterManager>()!=null && hit.transform.GetComponent<HelicopterManager>().HelicopterHealth>0){
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<HelicopterManager>().HelicopterHealth/100);
					}
					
				}
				else if(hit.transform.tag.Contains("Helicopter")){
					
					if(Crosshair.myScript!=null){
						Crosshair.myScript.ApplyColor(true);
					}
					if(hit.transform.GetComponent<HelicopterManager>()!=null && hit.transform.GetComponent<HelicopterManager>().HelicopterHealth>0){
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<HelicopterManager>().HelicopterHealth/100);
					}
					
				}
				else if(hit.transform.tag.Contains("Barrel_Exp") || hit.transform.tag.Contains("LandMine_Exp")){
					if(Crosshair.myScript!=null){
						Crosshair.myScript.ApplyColor(true);
					}
					
				}
				else if(hit.transform.tag.Contains("Untagged")){
						
						Crosshair.myScript.ApplyColor(false);
						EnemyHealthBar.myScript.ShowBarPercentage(0);
						
						
						if(TempObj!=null ){
							if(TempObj.transform.GetComponentInParent<EnemyStatus>().CurrentHealth>0 ){
							TempObj.transform.GetComponentInParent<EnemyStatus>().ChangeMeshTo(0);
						}
						}
				}
				else{
					
					Crosshair.myScript.ApplyColor(false);
					if(TempObj!=null ){
						if(TempObj.transform.GetComponentInParent<EnemyStatus>().CurrentHealth>0 ){
							TempObj.transform.GetComponentInParent<EnemyStatus>().ChangeMeshTo(0);
						}
						EnemyHealthBar.myScript.ShowBarPercentage(0);
					}
				}
				
			}
			else{
				
				Crosshair.myScript.ApplyColor(false);
				EnemyHealthBar.myScript.ShowBarPercentage(0);
				
			}
			
		}
	
	}
	/// <summary>
	/// Called for each shot request. With rounds left it fires at once, or after 0.25 s in
	/// CrouchFiring; with an empty magazine it only requests a reload and schedules no FiringTrue,
	/// so readiness waits for MagazineFill.
	/// </summary>
	public void Firing(){
		
		Is_ReadyToFire=false;
		
		if(SoundsManager.myScript!=null){
			// The shot sound plays on every call, even when the magazine is already empty.
			AudioSource.PlayClipAtPoint(SoundsManager.myScript.Sound_Bullet.GetComponent<AudioSource>().clip,transform.position,1.0f);
		}
		// The first shot hides the fire hint while it is shown.
		if(HelpManager.myScript.Is_FireHelp){
			HelpManager.myScript.HideHelp_Fire();
		}
		if(FiredBullets<MagazineSize){
			if(TPS_Controls.myScript.PlayerState==TPS_Controls.PlayerStates.CrouchFiring){
				// Invoke finds the method by its string name, so this string must keep matching
				// Call_Fire.
				Invoke("Call_Fire",0.25f);
			}
			else{
				Call_Fire();
			}
		}
		else if(FiredBullets>=MagazineSize  && TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.Reloading && TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.CrouchReloading && TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.CrouchFiring && TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.Firing){
			if(TPS_Controls.myScript.PlayerState==TPS_Controls.PlayerStates.CrouchFiring || TPS_Controls.myScript.PlayerState==TPS_Controls.PlayerStates.Crouch){
				TPS_Controls.myScript.ReloadCall_In(2);
			}
			else{
				TPS_Controls.myScript.ReloadCall_In(1);
			}
		}

		
	}
	/// <summary>
	/// Performs one shot. Example with MagazineSize 30: the 30th call raises FiredBullets to 30,
	/// and the check after the raycast then requests a reload.
	/// </summary>
	void Call_Fire(){
		
		FiredBullets+=1;
		// Adds to the game-wide count of shots fired, whether or not the shot hits.
		GameManager.myScript.ShootedBulletCount+=1;
		// Spawning at the origin and then setting localPosition to zero after parenting places the
		// flash exactly at MuzzleSplashPos.
		MuzzleSplashClone=Instantiate(MuzzleSplash,Vector3.zero,MuzzleSplashPos.transform.rotation);
		MuzzleSplashClone.transform.parent=MuzzleSplashPos.transform;
		MuzzleSplashClone.transform.localPosition=Vector3.zero;
		
		RaycastHit hit = new RaycastHit();
		
		Ray ray;
		
		ray = new Ray(Camera.main.transform.position, Camera.main.transform.forward * 1000);
		
		Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 100, Color.red);
		if(Is_Sniper){
			PlayAreaManager.myScript.ShowReloadRing();
		}
		// Uses the same ray as Update, so a shot hits what the crosshair is showing.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward * 100 ,out hit ,1000)) {
			// Only a hit raises the level alert, and only once; missed shots never alert enemies.
			if(!Level_Info.myScript.Is_EnemiesAlert){
				Level_Info.myScript.MakingAlertEnemy();
			}
			// Vehicle and body-part tags use exact comparison here, unlike the Contains tests in
			// Update and in the aircraft branches below.
			if(hit.transform.tag=="Panzer"){
				if(hit.transform.GetComponent<PanzerManager>()!=null){
					
					if(hit.transform.GetComponent<PanzerManager>().Panzer_Health>0){
						if(Is_Sniper){
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponent<PanzerManager>().ApplyDamage(dm[rand]);
						}
						else{
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponent<PanzerManager>().ApplyDamage(dm[rand]);
						}
						// The bar is refreshed after damage so it shows the new health.
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<PanzerManager>().Panzer_Health/100);
					}
					
					// FromToRotation turns the prefab's up axis onto the surface normal; the extra
					// rotation adds 90 degrees about X and an integer yaw from -90 to 89.
					ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
					ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
					// Parenting to the hit object makes the mark follow a moving vehicle.
					ImpactClone.transform.parent=hit.transform;
				}
				else if(hit.transform.GetComponentInParent<PanzerManager>()!=null){
					
					if(hit.transform.GetComponentInParent<PanzerManager>().Panzer_Health>0){
						if(Is_Sniper){
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponentInParent<PanzerManager>().ApplyDamage(dm[rand]);
						}
						else{
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponentInParent<PanzerManager>().ApplyDamage(dm[rand]);
						}
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<PanzerManager>().Panzer_Health/100);
					}
					
					ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
					ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
					ImpactClone.transform.parent=hit.transform;
				}
				
				
			}
			
			// The vehicle tags, then body parts, explosives and surfaces, form one else-if chain,
			// so at most one of these branches runs per shot.
			else if(hit.transform.tag=="GunTruck_Ammo"){
				if(hit.transform.GetComponent<VehicleAmmoManager>()!=null){
					
					if(hit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health>0){
						
						
						if(Is_Sniper){
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponent<VehicleAmmoManager>().ApplyDamage(dm[rand]);
						}
						else{
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponent<VehicleAmmoManager>().ApplyDamage(dm[rand]);
						}
						
						
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<VehicleAmmoManager>().Vehicle_Health/100);
					}
					
					ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
					ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
					ImpactClone.transform.parent=hit.transform;
				}
				else if(hit.transform.GetComponentInParent<VehicleAmmoManager>()!=null){
					
					if(hit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health>0){
						if(Is_Sniper){
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponentInParent<VehicleAmmoManager>().ApplyDamage(dm[rand]);
						}
						else{
							int[] dm= {20,30};
							int rand =Random.Range(0,dm.Length-1);
							hit.transform.GetComponentInParent<VehicleAmmoManager>().ApplyDamage(dm[rand]);
						}
						EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<VehicleAmmoManager>().Vehicle_Health/100);
					}
					
					ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
					ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
					ImpactClone.transform.parent=hit.transform;
				}
				
				
			}
			
			
			else if(hit.transform.tag.Contains("AirCraft") && hit.transform.GetComponent<DroneTest>()!=null){
				
				if(hit.transform.GetComponent<DroneTest>().Plane_Health>0){
					
					if(Is_Sniper){
						// The sniper damage tables for aircraft, drones and helicopters are higher
						// than the standard table.
						int[] dm= {50,80};
						int rand =Random.Range(0,dm.Length-1);
						hit.transform.GetComponent<DroneTest>().ApplyDamage(dm[rand]);
					}
					else{
						int[] dm= {20,30};
						int rand =Random.Range(0,dm.Length-1);
						hit.transform.GetComponent<DroneTest>().ApplyDamage(dm[rand]);
					}
					
					EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<DroneTest>().Plane_Health/100);
				}
				
				ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
				ImpactClone.transform.parent=hit.transform;
				
				
			}
			
			else if(hit.transform.tag.Contains("Drone") && hit.transform.GetComponent<HelicopterManager>()!=null){
				
				if(hit.transform.GetComponent<HelicopterManager>().HelicopterHealth>0){
					
					if(Is_Sniper){
						int[] dm= {50,80};
						int rand =Random.Range(0,dm.Length-1);
						hit.transform.GetComponent<HelicopterManager>().ApplyDamage(dm[rand]);
					}
					else{
						int[] dm= {20,30};
						int rand =Random.Range(0,dm.Length-1);
						hit.transform.GetComponent<HelicopterManager>().ApplyDamage(dm[rand]);
					}
					
					
					EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<HelicopterManager>().HelicopterHealth/100);
				}
				
				ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
				ImpactClone.transform.parent=hit.transform;
				
				
			}
			else if(hit.transform.tag.Contains("Helicopter") && hit.transform.GetComponent<HelicopterManager>()!=null){
				
				if(hit.transform.GetComponent<HelicopterManager>().HelicopterHealth>0){
					
					if(Is_Sniper){
						int[] dm= {50,80};
						int rand =Random.Range(0,dm.Length-1);
						hit.transform.GetComponent<HelicopterManager>().ApplyDamage(dm[rand]);
					}
					else{
						int[] dm= {20,30};
						int rand =Random.Range(0,dm.Length-1);
						hit.transform.GetComponent<HelicopterManager>().ApplyDamage(dm[rand]);
					}
					
					
					EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponent<HelicopterManager>().HelicopterHealth/100);
				}
				
				ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
				ImpactClone.transform.parent=hit.transform;
				
				
			}
			else if(hit.transform.tag=="Enemy_Head"){
				
				if(Is_Sniper){
					int[] d= {100,100};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],1);
				}
				else{
					int[] d= {90,100};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],1);
				}
				
				EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth/100);
				// The blood effect is aligned to the surface normal but not parented, so it stays
				// where the hit happened.
				ImpactClone=Instantiate(Impacts_Blood[0],hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(0, Random.Range(-90, 90), 0); 
				
			}
			
			else 	if(hit.transform.tag=="Enemy_Spine" || hit.transform.tag=="Enemy_Hip" ){
				if(Is_Sniper){
					int[] d= {80,90};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				else{
					int[] d= {30,50};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth/100);
				// This blood effect gets only a random world yaw, not the normal alignment used
				// for head hits.
				ImpactClone=Instantiate(Impacts_Blood[5],hit.point,Quaternion.Euler(0, Random.Range(-90, 90), 0));
				
			}
			
			else 	if(hit.transform.tag=="Enemy_RightUpLeg" || hit.transform.tag=="Enemy_RightLeg" ){
				if(Is_Sniper){
					int[] d= {80,90};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				else{
					int[] d= {20,30};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth/100);
				ImpactClone=Instantiate(Impacts_Blood[5],hit.point,Quaternion.Euler(0, Random.Range(-90, 90), 0));
				
			}
				
			else 	if(hit.transform.tag=="Enemy_LeftLeg" ){
				if(Is_Sniper){
					int[] d= {80,90};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				else{
					int[] d= {20,30};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth/100);
				// The left-leg effect also turns 90 degrees about Z, unlike the other limb
				// effects.
				ImpactClone=Instantiate(Impacts_Blood[5],hit.point,Quaternion.Euler(0, Random.Range(-90, 90), 90));
				
			}
				
			else 	if(hit.transform.tag=="Enemy_LeftArm" || hit.transform.tag=="Enemy_LeftForeArm"|| hit.transform.tag=="Enemy_RightArm"|| hit.transform.tag=="Enemy_RightForeArm" ){
				if(Is_Sniper){
					int[] d= {80,90};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				else{
					int[] d= {20,30};
					int rand =Random.Range(0,d.Length-1);
					hit.transform.GetComponentInParent<EnemyStatus>().ApplyDamage(d[rand],0);
				}
				EnemyHealthBar.myScript.ShowBarPercentage(hit.transform.GetComponentInParent<EnemyStatus>().CurrentHealth/100);
				ImpactClone=Instantiate(Impacts_Blood[5],hit.point,Quaternion.Euler(0, Random.Range(-90, 90), 0));
				
			}
				else if(hit.transform.tag=="Barrel_Exp"  ){
				hit.transform.GetComponent<BarrelManager>().Explosion_Call();
				
			}
				else if(hit.transform.tag=="LandMine_Exp"  ){
				hit.transform.GetComponent<LandMineManager>().Explosion_Call();
				
			}
			else if(hit.transform.tag=="Road"  ){
				ImpactClone=Instantiate(Imapact_Concrete,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
				ImpactClone.transform.parent=hit.transform;
			}
			else if(hit.transform.tag=="Untagged"  ){
				ImpactClone=Instantiate(Imapact_Concrete,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
				ImpactClone.transform.parent=hit.transform;
			}
			
			else if(hit.transform.tag=="Vehicle"  ){
				ImpactClone=Instantiate(Imapact_Iron,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
				ImpactClone.transform.parent=hit.transform;
			}
			else  if(hit.transform!=null){
				ImpactClone=Instantiate(Imapact_SoftBody,hit.point,Quaternion.FromToRotation(Vector3.up,hit.normal));
				ImpactClone.transform.localRotation=ImpactClone.transform.localRotation * Quaternion.Euler(90, Random.Range(-90, 90), 0); 
				ImpactClone.transform.parent=hit.transform;
			}
			
			// Spawned from this object's position rather than the muzzle point, then moved
			// linearly to the hit point over 0.1 s; misses spawn no tracer.
			BulletLineClone=Instantiate(BulletLine,transform.position,MuzzleSplashPos.transform.rotation);
			iTween.MoveTo(BulletLineClone.gameObject, iTween.Hash("x",hit.point.x, "y",hit.point.y,"z",hit.point.z,
			                                                      "time", 0.1, "delay",0, "easetype",
			                                                      iTween.EaseType.linear));
			// After the last round a reload is requested unless one is already running; FiringTrue
			// is still scheduled, so the next Firing call ends up in its reload branch.
			if(FiredBullets>=MagazineSize){
				if(TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.Reloading  && TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.CrouchReloading){
					if(TPS_Controls.myScript.PlayerState==TPS_Controls.PlayerStates.CrouchFiring || TPS_Controls.myScript.PlayerState==TPS_Controls.PlayerStates.Crouch){
						TPS_Controls.myScript.ReloadCall_In(2);
					}
					else{
						TPS_Controls.myScript.ReloadCall_In(1);
					}
				}
				Invoke("FiringTrue",BulletDelay);
			}
			else{
				Invoke("FiringTrue",BulletDelay);
			}
		}
		else if(FiredBullets>=MagazineSize){
			if(TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.Reloading && TPS_Controls.myScript.PlayerState!=TPS_Controls.PlayerStates.CrouchReloading){
				if(TPS_Controls.myScript.PlayerState==TPS_Controls.PlayerStates.CrouchFiring || TPS_Controls.myScript.PlayerState==TPS_Controls.PlayerStates.Crouch){
					TPS_Controls.myScript.ReloadCall_In(2);
				}
				else{
					TPS_Controls.myScript.ReloadCall_In(1);
				}
			}
		}
		else{
			// A miss with rounds left re-arms after BulletDelay just as a hit does.
			Invoke("FiringTrue",BulletDelay);
		}
		
	}
	/// <summary>
	/// Target of every Invoke("FiringTrue", ...) in this class; it is the only place the weapon is
	/// re-armed.
	/// </summary>
	void FiringTrue(){
		Is_ReadyToFire=true;
	}
	/// <summary>
	/// Resets the count and re-arms after 1 second; FiringTrue calls still pending from earlier
	/// shots are not cancelled and may re-arm sooner.
	/// </summary>
	public void MagazineFill(){
		FiredBullets=0;
		Invoke("FiringTrue",1);
		
	}
}
