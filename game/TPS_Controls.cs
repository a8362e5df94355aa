/*
 * Drives a third-person player character: each frame it reads movement from a touch joystick or
 * the keyboard axes, moves the character, writes animator parameters and sets a camera-pivot
 * target that the pivot eases toward. Trigger points tagged for crouching or a mounted gun, and
 * collisions with vault obstacles, switch the character into modes held in PlayerState and a few
 * flags. Update checks that state and those flags before allowing movement. Other scripts call the
 * public In/Out method pairs for firing, reloading, grenades, scope, hits and death; several In
 * methods schedule their Out with Invoke, and FOV changes run as iTween tweens that call back into
 * PlayerCamFOV or AimAngleSet. Awake fills Guns from saved preferences before Start enables the
 * chosen gun.
 */
using UnityEngine;

public class TPS_Controls : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; ReloadCall_Out and other scripts reach the player through it, so only the most
	/// recently woken instance is reachable.
	/// </summary>
	public static TPS_Controls myScript;
	
	public enum ControlsType { PC, Mobile }
	public ControlsType Controls;

	/// <summary>
	/// Update and the action methods compare against this value to decide whether walking, running
	/// or idling may overwrite the current state.
	/// </summary>
	public enum PlayerStates { Idle, Walking, Running, Firing,CrouchFiring,CrouchReloading, Jumping, Crouch, GrenadeThorwing,Reloading,Hit,Dead }
	public PlayerStates PlayerState;

	// Character GameObjects
	public GameObject Character, CharCollider,SpineBone, CameraPivot, PlayerCamera;
	public Animator CharacterAnim;
	public GameObject Move_JoyStick,Fire_JoyStick,SwipeJoyStick;

	// Movement Variables
	Vector3 MoveDir;
	Vector3 MoveDirInput;
	public float MoveSpeed;

	// Animation Variables
	[HideInInspector]
	public string Value_InputMagnitude,Value_Input_H,Value_Input_V,Value_AimInput_H,Value_AimInput_V;
	/// <summary>
	/// Like the other string fields here, these hold animator parameter names, not values; every
	/// SetBool, SetFloat and GetBool passes them to the Animator, so they must match the
	/// controller's parameters.
	/// </summary>
	public string IsVault;
	public string IsVault_Back,Is_Crouch,Is_Grenade,Is_Shoot,Is_Reload,Is_Hit1,Is_Hit2,Value_WeaponNumber,Is_Dead;
	public bool Is_NoInput;

	// Camera And Player Effect Variables
	public float CameraEffectValue_X,CameraEffectValue_Y,CameraEffectValue_Z;

	// Weapons Other
	public GameObject[] PlayerMesh;
	/// <summary>
	/// SelectedWeaponType chooses which array is copied into Guns in Awake (1 copies AssaultGuns, 2
	/// copies SniperGuns); SelectedGunType is 1-based, so the active gun is Guns[SelectedGunType -
	/// 1].
	/// </summary>
	public int SelectedWeaponType,SelectedGunType;
	public GameObject[] AssaultGuns;
	public  GameObject[] SniperGuns;
	public GameObject[] Guns;

	/// <summary>
	/// These two flags go false when a crouch or gun point is entered and true again on exit, so
	/// OnTriggerStay enters each mode once per stay, not every physics step.
	/// </summary>
	bool Is_AbleToCrouch = true;
	bool Is_AbleToVulcanGun = true;
	public bool Is_ValutMoveUp;
	/// <summary>
	/// The sign sets the vault direction in VaultMoveUP: 0.5 moves forward, -0.5 moves backward.
	/// </summary>
	public float MoveDirValue;
	/// <summary>
	/// Held false for one second after crouching (MakeTrueMoveFromCrouch via Invoke), so input
	/// cannot walk the player out of cover straight away.
	/// </summary>
	bool Is_CanMoveFromCrouch;
	public bool Is_PlayerInCrouch;
	/// <summary>
	/// Remembers the ReloadCall_In argument so ReloadCall_Out returns to the matching standing or
	/// crouched state.
	/// </summary>
	int RaloadFrom;
	bool Is_CanMoveFromValcunGun;

	/// <summary>
	/// The gun-point trigger last entered; its parent's VulcanManager is activated and deactivated
	/// through it.
	/// </summary>
	public GameObject TempVulcanGun;

		void Awake()
		{
		myScript = this;
		// Both values come from saved preferences; a type other than 1 or 2 leaves Guns as set in
		// the Inspector.
		SelectedWeaponType = PlayerPrefs.GetInt(MyGamePrefs.SelectedGunType);
		SelectedGunType = PlayerPrefs.GetInt(MyGamePrefs.SelectedGun);
		if(SelectedWeaponType == 1)
		{
			
			// Copies exactly ten entries, so AssaultGuns and Guns must each hold at least ten
			// elements or the loop throws.
			for (int i = 0; i < 10; i++) 
			{
				Guns[i] = AssaultGuns[i];
				
			}
		}
		else if(SelectedWeaponType == 2)
		{
			
			// Copies every sniper gun, so Guns must be at least as long as SniperGuns.
			for (int i = 0; i < SniperGuns.Length; i++) 
			{
				Guns[i] = SniperGuns[i];
			}
			
		}
		
	}

	void Start ()
		{
		// Only Android selects touch controls; every other platform reads keyboard axes.
		if(Application.platform == RuntimePlatform.Android)
		{
			Controls = TPS_Controls.ControlsType.Mobile;
		}
		else 
		{
			Controls = ControlsType.PC;
		}

		// The pivot's starting height and depth become the targets Update eases toward; its X is
		// never changed.
		CameraEffectValue_Y = CameraPivot.transform.localPosition.y;
		CameraEffectValue_Z = CameraPivot.transform.localPosition.z;
			// Runs SelectedGunType times, enabling only the last index visited and disabling those
			// before it; e.g. SelectedGunType 3 disables Guns[0] and Guns[1] and enables Guns[2].
			// Entries at or above that index are left as they are, and 0 changes nothing.
			for (int i = 0; i < SelectedGunType; i++) 
			{
				if(i == SelectedGunType - 1)
				{
					Guns[i].gameObject.SetActive(true);
				}
				else
				{
					Guns[i].gameObject.SetActive(false);
				}
				
				
						
			}
		SetBtns();
	}

	void SetBtns ()
		{
		// Types other than 1 and 2 leave all these UI elements unchanged.
		switch(SelectedWeaponType)
		{
		case 1:
			PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(false);
			PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
				break;
		case 2:
			PlayAreaManager.myScript.Btn_Sniper.gameObject.SetActive(true);
			PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
			PlayAreaManager.myScript.Btn_Reload.gameObject.SetActive(false);
			PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
			// Sends a zero-length 0-to-1 value tween to this object's LoadRing method.
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to",1, "time",0,"delay",0, "easetype",iTween.EaseType.linear, "onupdate", "LoadRing", "oncomplete", "SomethingHere","oncompletetarget", gameObject)); 
				break;
		}

	}
	
	
	void Update ()
		{
		
		// In the At_LC and At_LF game states all input is dropped (else branch), so the character
		// stands still.
		if(GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LC && GameManager.myScript.CurrentGameState != GameManager.GameStates.At_LF)
		{
			if(Controls ==  ControlsType.Mobile) 
				{
					// While either vault bool is set, input is forced to zero so the player cannot
					// steer during the vault.
					if(!CharacterAnim.GetComponent<Animator> ().GetBool (IsVault)&& !CharacterAnim.GetComponent<Animator> ().GetBool (IsVault_Back))
						{
							// Joystick Y goes into MoveDirInput.y, which every movement method
							// treats as forward and back.
							MoveDirInput = new Vector3 (Move_JoyStick.GetComponent<TouchControlsKit.TCKJoystick> ().Value_X, Move_JoyStick.GetComponent<TouchControlsKit.TCKJoystick> ().Value_Y, 0);
							if (HelpManager.myScript.Is_MoveJoyStickHelp) 
								{
									// The movement help is hidden once the player pushes past 0.25
									// forward or back.
									if (MoveDirInput.y > 0.25f || MoveDirInput.y < -0.25f)
										{
											HelpManager.myScript.HideHelp_MoveJoy ();
										}
								}
						}
		
					else
						{
							MoveDirInput = Vector3.zero;
						}
				}
			else if(Controls ==  ControlsType.PC ) 
				{
					if(!CharacterAnim.GetComponent<Animator> ().GetBool (IsVault)&& !CharacterAnim.GetComponent<Animator> ().GetBool (IsVault_Back))
						{
							MoveDirInput = new Vector3 (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"), 0);
							if (HelpManager.myScript.Is_MoveJoyStickHelp) 
								{
									if (MoveDirInput.y > 0.25f || MoveDirInput.y < -0.25f)
										{
											HelpManager.myScript.HideHelp_MoveJoy ();
										}
								}
						}
					else
						{
							MoveDirInput = Vector3.zero;
						}
				}

			// Runs before the movement branches; while a vault is active it sets PlayerState to
			// Jumping and moves the character itself.
			VaultMoveUP ();

				// Exactly one of three branches runs: standing movement, movement out of crouch,
				// or movement out of the mounted gun.
				if (PlayerState != PlayerStates.Crouch && PlayerState != PlayerStates.CrouchReloading &&  PlayerState != PlayerStates.CrouchFiring && !VulcanManager.myScript.Is_VulcanActive)
						{ 
				if(PlayerState != PlayerStates.GrenadeThorwing)
				{
							// Traced: y 0.05 zeroes the blend floats and then walks forward, which
							// rewrites them; y 0.5 walks; y 0.95 runs; y -0.3 zeroes the floats
							// and then walks backward.
							if(MoveDirInput.y <= 0.1f)
							{
								CharacterAnim.GetComponent <Animator> ().SetFloat(Value_InputMagnitude,0f);
								CharacterAnim.GetComponent <Animator> ().SetFloat(Value_Input_H,0f);
								CharacterAnim.GetComponent <Animator> ().SetFloat(Value_Input_V,0f);
							}
							if(MoveDirInput.y > 0 && MoveDirInput.y < 0.9f)
							{
								WalkForward ();
							}
							if(MoveDirInput.y < -0.00001f)
							{
								WalkBackward();
							}

					if (MoveDirInput.y > 0.9f) {
						RunForward ();
					}
					// Idle is set only with no input on either axis and when not vaulting, firing
					// or reloading, so those states survive a released stick.
					if(MoveDirInput.y == 0 && MoveDirInput.x == 0  && !Is_ValutMoveUp  && PlayerState != PlayerStates.Crouch && PlayerState != PlayerStates.CrouchFiring && PlayerState != PlayerStates.CrouchReloading &&  PlayerState != PlayerStates.Firing && PlayerState != PlayerStates.Reloading)
					{
						PlayerState = PlayerStates.Idle;
						CameraEffectValue_Z = 0.555f;
					}
				}
				}
				else if (Is_CanMoveFromCrouch && !VulcanManager.myScript.Is_VulcanActive)
						{
							// Crouch movement needs a firmer push (above 0.4). WalkForward or
							// WalkBackward sets Walking, so on the next frame the standing branch
							// handles the player.
							if(PlayerState != PlayerStates.Reloading &&  PlayerState != PlayerStates.CrouchReloading && PlayerState != PlayerStates.Firing&& PlayerState != PlayerStates.CrouchFiring)
							{
								if(MoveDirInput.y > 0.4f && MoveDirInput.y < 0.9f)
								{
									WalkForward();
								}
								if(MoveDirInput.y < -0.00001f)
								{
									WalkBackward();
								}
							}
						}
				else if( Is_CanMoveFromValcunGun && VulcanManager.myScript.Is_VulcanActive && !Is_PlayerInCrouch)
						{
							// A forward push leaves the gun and walks in the same frame; a
							// backward push only leaves the gun.
							if(PlayerState != PlayerStates.Reloading &&  PlayerState != PlayerStates.CrouchReloading && PlayerState != PlayerStates.Firing && PlayerState != PlayerStates.CrouchFiring)
							{
								if( MoveDirInput.y > 0.4f && MoveDirInput.y < 0.9f)
								{
									VulcanGunCall_Out();
									WalkForward();
								}
								if(MoveDirInput.y < -0.00001f)
								{
									VulcanGunCall_Out();
								}
							}
						}	
								
				// The vertical aim parameter is the negated tiltAngle of the FreeCameraLook found
				// on the camera or its parents.
				CharacterAnim.GetComponent <Animator> ().SetFloat(Value_AimInput_V,-PlayerCamera.GetComponentInParent<FreeCameraLook> ().tiltAngle);
				// Moves the pivot a deltaTime * 2 fraction of the remaining distance each frame,
				// e.g. about 3.3% per frame at 60 fps, so height and depth changes ease in.
				CameraPivot.transform.localPosition = Vector3.Lerp (CameraPivot.transform.localPosition,new Vector3(CameraPivot.transform.localPosition.x,CameraEffectValue_Y,CameraEffectValue_Z),Time.deltaTime * 2);
		}
		else 
		{
			MoveDirInput= Vector3.zero;
		}
	}

	void OnCollisionEnter (Collision Obj)
		{
		// A forward push above 0.25 starts a front vault, a backward push below -0.25 a back
		// vault. The collider is parented to the spine bone so it follows the animation, and
		// MakeVaultFalse runs 1.1 s later to end the vault.
		if (Obj.gameObject.tag == "Vault_Front")
				{
					if (MoveDirInput.y > 0.25f && !CharacterAnim.GetComponent <Animator>().GetBool (IsVault))
						{
							print ("This is Jump Front Obstlce");
							CharacterAnim.GetComponent <Animator>().SetBool (IsVault, true);
							CharCollider.transform.parent = SpineBone.transform;
							Is_ValutMoveUp = true;
							MoveDirValue = 0.5f;
							Invoke ("MakeVaultTrue", 0f);
							Invoke ("MakeVaultFalse", 1.1f);
						}

					if (MoveDirInput.y < -0.25f && !CharacterAnim.GetComponent <Animator> ().GetBool (IsVault_Back)) 
							{
								print ("This is Jump Back Obstlce");
								CharacterAnim.GetComponent <Animator> ().SetBool (IsVault_Back, true);
								Is_ValutMoveUp = true;
								CharCollider.transform.parent = SpineBone.transform;
								MoveDirValue = -0.5f;
								Invoke ("MakeVaultTrue", 0f);
								Invoke ("MakeVaultFalse", 1.1f);
							}
				}
		}

	void OnTriggerStay (Collider Obj)
		{
		// Both modes need zero input on both axes, so the player must stand still inside the
		// point; the character is then snapped to the point's position.
		if (PlayerState != PlayerStates.Jumping && Obj.gameObject.tag == "CrouchPoint" && Is_AbleToCrouch && MoveDirInput.y == 0 && MoveDirInput.x == 0)
				{
					Is_AbleToCrouch = false;
					print("Crouch Call Here");
					Character.gameObject.transform.position = Obj.transform.position;
					CrouchCall_In ();
				}
		if (PlayerState != PlayerStates.Jumping &&Obj.gameObject.tag == "VulcanGun_Point" && Is_AbleToVulcanGun && MoveDirInput.y == 0 && MoveDirInput.x == 0)
				{
					Is_AbleToVulcanGun = false;
					Character.gameObject.transform.position = Obj.transform.position;
					TempVulcanGun = Obj.gameObject;
					VulcanGunCall_In ();
				}
	}

	void OnTriggerExit (Collider Obj)
		{
		// Each mode is left only if it was entered, which the cleared flag records.
		if (Obj.gameObject.tag == "CrouchPoint" && !Is_AbleToCrouch)
				{
					Is_AbleToCrouch = true;
					CrouchCall_Out ();
				}
		if (Obj.gameObject.tag == "VulcanGun_Point" && !Is_AbleToVulcanGun)
				{
					Is_AbleToVulcanGun = true;
					VulcanGunCall_Out ();
				}
	}

		void MakeVaultTrue()
		{
			Is_ValutMoveUp = true;
		}

		/// <summary>
		/// Speed is 0.45 * MoveSpeed along the character's forward axis, scaled by MoveDirValue;
		/// e.g. MoveSpeed 4 and MoveDirValue 0.5 give 0.9 units per second forward.
		/// </summary>
		void VaultMoveUP ()
		{
			if (Is_ValutMoveUp) 
				{
					PlayerState = PlayerStates.Jumping;
					MoveDir = Character.transform.TransformDirection (new Vector3 (0, 0, 0.45f)) *  MoveSpeed;
					Character.transform.Translate(MoveDirValue * MoveDir * Time.deltaTime,Space.World);

				}
		}

		/// <summary>
		/// Ends the vault: clears the flag, returns the collider under Character at zero offset and
		/// rotation, and clears both vault bools, which lets Update read input again.
		/// </summary>
		void MakeVaultFalse()
		{
			Is_ValutMoveUp = false;
			CharCollider.transform.parent = Character.transform;
			CharCollider.transform.localPosition = Vector3.zero;
			CharCollider.transform.localRotation = Quaternion.identity;
			CharacterAnim.GetComponent <Animator> ().SetBool (IsVault, false);
			CharacterAnim.GetComponent <Animator> ().SetBool (IsVault_Back, false);
		}



		/// <summary>
		/// Input is read in character space and converted to world space before translating; e.g.
		/// input (0, 0.5) with MoveSpeed 4 gives 2 units per second along the character's forward
		/// axis.
		/// </summary>
		void WalkForward ()
		{
			PlayerState = PlayerStates.Walking;
			CharacterAnim.GetComponent <Animator>().SetFloat (Value_AimInput_H, 0);
			MoveDir = Character.transform.TransformDirection(new Vector3(MoveDirInput.x,0,MoveDirInput.y)) * MoveSpeed;
			Character.transform.Translate (1 * MoveDir * Time.deltaTime,Space.World);
			
			CharacterAnim.GetComponent <Animator>().SetFloat (Value_InputMagnitude, 0.6f);
			CharacterAnim.GetComponent <Animator>().SetFloat (Value_Input_H, MoveDirInput.x);
			CharacterAnim.GetComponent <Animator>().SetFloat (Value_Input_V, MoveDirInput.y);
			CameraEffectValue_Z = 0.555f;
		}

		/// <summary>
		/// Matches WalkForward except for the Running state and the 0.8 magnitude, which selects
		/// the run blend.
		/// </summary>
		void RunForward ()
		{
		PlayerState = PlayerStates.Running;
		CharacterAnim.GetComponent <Animator>().SetFloat (Value_AimInput_H, 0);
		MoveDir = Character.transform.TransformDirection(new Vector3(MoveDirInput.x,0,MoveDirInput.y)) * MoveSpeed;
		Character.transform.Translate (1 * MoveDir * Time.deltaTime,Space.World);
		
		CharacterAnim.GetComponent <Animator>().SetFloat (Value_InputMagnitude, 0.8f);
		CharacterAnim.GetComponent <Animator>().SetFloat (Value_Input_H, MoveDirInput.x);
		CharacterAnim.GetComponent <Animator>().SetFloat (Value_Input_V, MoveDirInput.y);
		CameraEffectValue_Z = 0.555f;

		}

		/// <summary>
		/// The input is negated and then scaled by -0.5, so the net move is half the input
		/// direction; e.g. y -1 with MoveSpeed 4 gives 2 units per second backward. The camera
		/// depth target drops to 0.
		/// </summary>
		void WalkBackward ()
		{
			PlayerState = PlayerStates.Walking;
			
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_AimInput_H, 0);
			MoveDir = Character.transform.TransformDirection (new Vector3 (-MoveDirInput.x, 0, -MoveDirInput.y)) * MoveSpeed;
			Character.transform.Translate (-0.5f * MoveDir * Time.deltaTime, Space.World);

			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_InputMagnitude, 0.6f);
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_Input_H, MoveDirInput.x);
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_Input_V, MoveDirInput.y);
			CameraEffectValue_Z = 0f;
		}

		/// <summary>
		/// Lowers the camera target to 1.65 (standing uses 1.91), sets the 45 side aim used while
		/// crouched, narrows FOV to 30, and swaps the movement joystick for the stand-up button.
		/// </summary>
		public void CrouchCall_In()
		{
			if (HelpManager.myScript.Is_CrocuhHelp) 
				{
					HelpManager.myScript.HideHelp_Crouch ();
				}

			Is_CanMoveFromCrouch = false;
			PlayerState = PlayerStates.Crouch;
			CameraEffectValue_Y = 1.65f;
			CharacterAnim.GetComponent<Animator> ().SetBool (Is_Crouch, true);
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_AimInput_H, 45);
			Invoke ("MakeTrueMoveFromCrouch", 1);
			CameraEffectValue_Z = 0f;
			iTween.ValueTo(gameObject,iTween.Hash("from",PlayerCamera.GetComponent<Camera>().fieldOfView,"to",30,"time",0.5,"delay",0,"easetype",iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere","oncompletetarget", gameObject));
			PlayAreaManager.myScript.Btn_PlayerUp.gameObject.SetActive(true);
			PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(false);
			Is_PlayerInCrouch = true;
		}

		/// <summary>
		/// Reverses CrouchCall_In: camera height 1.91, FOV 45, aim 0, movement joystick back, and
		/// Idle state.
		/// </summary>
		public void CrouchCall_Out()
		{
			
			Is_CanMoveFromCrouch = false;
			CameraEffectValue_Y = 1.91f;
			CharacterAnim.GetComponent<Animator> ().SetBool (Is_Crouch, false);
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_AimInput_H, 0);
			iTween.ValueTo(gameObject,iTween.Hash("from",PlayerCamera.GetComponent<Camera>().fieldOfView,"to",45,"time",0.5,"delay",0,"easetype",iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere","oncompletetarget", gameObject));
			PlayAreaManager.myScript.Btn_PlayerUp.gameObject.SetActive(false);
			PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(true);
			print("Am At Crouch Call Out");
			Is_PlayerInCrouch = false;
			PlayerState = PlayerStates.Idle;
		}

		void MakeTrueMoveFromCrouch()
		{
			Is_CanMoveFromCrouch = true;
		}


		/// <summary>
		/// Value 1 activates a grenade and 2 a fire bottle; any other value plays only the
		/// animation. The Out call comes after 1 s when crouched and 1.25 s otherwise.
		/// </summary>
		public void GrenadeCall_In( int Value)
		{
			if(PlayerState == PlayerStates.Crouch )
			{
				CharacterAnim.GetComponent<Animator> ().SetFloat (Value_AimInput_H, 0);
				Invoke ("GrenadeCall_Out2" ,1);
			}
			else
			{
				Invoke ("GrenadeCall_Out1" ,1.25f);
			}
			CharacterAnim.GetComponent<Animator> ().SetBool (Is_Grenade, true);
			PlayerState = PlayerStates.GrenadeThorwing;
			if(Value == 1)
			{
				GrenadeManager.myScript.GrenadeActivate();
			}
			else if (Value == 2)
			{
				FireBottleManager.myScript.FireBottleActivate();
			}
		}

		public void GrenadeCall_Out1()
		{
			CharacterAnim.GetComponent<Animator> ().SetBool (Is_Grenade, false);
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_AimInput_H, 0);
			// Running is only a placeholder; on the next frame the standing branch of Update sets
			// the state from the input.
			PlayerState = PlayerStates.Running;
		}
		public void GrenadeCall_Out2()
		{
			CharacterAnim.GetComponent<Animator> ().SetBool (Is_Grenade, false);
			// Restores the 45 crouch aim that GrenadeCall_In cleared.
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_AimInput_H, 45);
			PlayerState = PlayerStates.Crouch;
		}

		public void PlayerFireCall_In()
		{
		
			 CharacterAnim.GetComponent<Animator> ().SetBool (Is_Shoot, true);
			// The animator gets WeaponManger's WeaponType so the shooting pose fits the weapon.
			CharacterAnim.GetComponent<Animator> ().SetFloat (Value_WeaponNumber, WeaponManger.myScript.WeaponType);
			 
			// Every running tween on this object is removed first, so an older FOV or aim tween
			// cannot keep overwriting the new one.
			foreach(iTween tween in gameObject.GetComponents<iTween>())
			{
				Destroy(tween);
			}
			
			 // Crouched firing keeps the current FOV; standing firing narrows it to 30.
			 if(PlayerState == PlayerStates.Crouch ||PlayerState == PlayerStates.CrouchFiring)
			 {
			
				PlayerState = PlayerStates.CrouchFiring;
			 }
			 else 
			 {
			 
				PlayerState = PlayerStates.Firing;
				iTween.ValueTo(gameObject,iTween.Hash("from",PlayerCamera.GetComponent<Camera>().fieldOfView,"to",30,"time",0.5,"delay",0,"easetype",iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere","oncompletetarget", gameObject));
			 }

				CharacterAnim.GetComponent<Animator> ().SetFloat (Value_AimInput_H, 0);
		}

			 public void PlayerFireCall_Out()
			 {
			CharacterAnim.GetComponent<Animator> ().SetBool (Is_Shoot, false);
		
			// Firing left aim H at 0, so crouched firing nudges it to 0.01 and tweens it back to
			// 45 through AimAngleSet after a 0.25 s delay. States other than the two firing states
			// only clear the shoot bool.
			if(PlayerState == PlayerStates.CrouchFiring)
			{
			
				PlayerState = PlayerStates.Crouch;
				if(CharacterAnim.GetComponent <Animator>().GetFloat(Value_AimInput_H) == 0)
				{
					CharacterAnim.GetComponent <Animator>().SetFloat(Value_AimInput_H,0.01f);
					iTween.ValueTo(gameObject,iTween.Hash("from",0.01,"to",45,"time",0.5,"delay",0.25,"easetype",iTween.EaseType.spring, "onupdate", "AimAngleSet", "oncomplete", "SomethingHere","oncompletetarget", gameObject));
					
				}
				iTween.ValueTo(gameObject,iTween.Hash("from",PlayerCamera.GetComponent<Camera>().fieldOfView,"to",30,"time",0.5,"delay",0,"easetype",iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere","oncompletetarget", gameObject));
			
				
			}
			else if (PlayerState == PlayerStates.Firing)
			{
		
				PlayerState = PlayerStates.Idle;	
				iTween.ValueTo(gameObject,iTween.Hash("from",PlayerCamera.GetComponent<Camera>().fieldOfView,"to",45,"time",0.5,"delay",0,"easetype",iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere","oncompletetarget", gameObject));
				print("Am Coming Here");
			}
				
			}
		public void ReloadCall_In(int Value)
		{
			// Value 1 is a standing reload and 2 a crouched one; other values keep the current
			// state. The fire button is released and FOV widens to 45, and ReloadCall_Out follows
			// after 1 s.
			print("Reload Here ");
			RaloadFrom = Value;
		 CharacterAnim.GetComponent<Animator> ().SetBool (Is_Reload, true);
		PlayAreaManager.myScript.Is_OnFireButton = false;
		 CharacterAnim.GetComponent<Animator> ().SetBool (Is_Shoot, false);
		iTween.ValueTo(gameObject,iTween.Hash("from",PlayerCamera.GetComponent<Camera>().fieldOfView,"to",45,"time",0.5,"delay",0,"easetype",iTween.EaseType.spring, "onupdate", "PlayerCamFOV", "oncomplete", "SomethingHere","oncompletetarget", gameObject));
		if (RaloadFrom == 1)
				{
					PlayerState = PlayerStates.Reloading; 
					print("Am Here For-------RELOADING");
				}
		else if(RaloadFrom == 2)
			{
				PlayerState = PlayerStates.CrouchReloading;
				print("Am Here For-------CROUCH RELOADING");
			}
		Invoke("ReloadCall_Out", 1);
		}
		
		public void ReloadCall_Out()
			{
				// A standing reload returns to Walking, which the next frame's movement
				// overwrites. The active gun's magazine is refilled, and firing resumes only if
				// the fire button is still held.
				if(RaloadFrom == 1)
				{
					PlayerState = PlayerStates.Walking;
				}
				else if(RaloadFrom == 2)
				{
					PlayerState = PlayerStates.Crouch;
				}
		
				CharacterAnim.GetComponent<Animator> ().SetBool (Is_Reload, false);
				myScript.Guns[myScript.SelectedGunType - 1].GetComponent<WeaponManger>().MagazineFill();
				if(PlayAreaManager.myScript.Is_FireBtnPressd)
				{
					PlayAreaManager.myScript.Is_OnFireButton = true;
				}
			}

			/// <summary>
			/// Called every tween step by the iTween started in PlayerFireCall_Out.
			/// </summary>
			public void AimAngleSet (float Value)
			{
					CharacterAnim.GetComponent <Animator>().SetFloat(Value_AimInput_H,Value);
			}

				/// <summary>
				/// Every FOV tween in this class calls back here.
				/// </summary>
				public void PlayerCamFOV ( float Value)
				{
			PlayerCamera.GetComponent <Camera>().fieldOfView = Value;
				}

					/// <summary>
					/// Movement stays locked for 1 s. The player camera is switched off, the
					/// point's VulcanManager takes over, and the active gun and every player mesh
					/// are hidden, using the MeshRenderer if there is one, else the
					/// SkinnedMeshRenderer.
					/// </summary>
					public void VulcanGunCall_In()
					{
						Is_CanMoveFromValcunGun = false;
						Invoke ("MakeTrueMoveFromVulcanGun", 1);

				PlayerCamera.GetComponent<Camera>().enabled = false;
				TempVulcanGun.transform.parent.GetComponent<VulcanManager>().ActivateVulcan();
						Guns[SelectedGunType - 1].gameObject.SetActive(false);
						for (int i = 0; i < PlayerMesh.Length; i++) 
							{
								if(PlayerMesh[i].GetComponent<MeshRenderer>() != null)
								{
									PlayerMesh[i].GetComponent<MeshRenderer>().enabled = false;
								}
								else if(PlayerMesh[i].GetComponent<SkinnedMeshRenderer>() != null)
								{
									PlayerMesh[i].GetComponent<SkinnedMeshRenderer>().enabled = false;
								}
							}	
					}

						/// <summary>
						/// Undoes VulcanGunCall_In. It uses TempVulcanGun from the last trigger
						/// entry, also when Update calls it for a move out of the gun.
						/// </summary>
						public void VulcanGunCall_Out ()
							{
				PlayerCamera.GetComponent<Camera>().enabled = true;
				TempVulcanGun.transform.parent.GetComponent<VulcanManager>().DeactivateVulcan();

								Guns[SelectedGunType - 1].gameObject.SetActive(true);
								for (int i = 0; i < PlayerMesh.Length; i++) 
									{
										if(PlayerMesh[i].GetComponent<MeshRenderer>()!= null)
										{
											PlayerMesh[i].GetComponent<MeshRenderer>().enabled = true;
										}
										else if(PlayerMesh[i].GetComponent<SkinnedMeshRenderer>() != null)
										{
											PlayerMesh[i].GetComponent<SkinnedMeshRenderer>().enabled = true;
										}
										
									}	
							}

							public void MakeTrueMoveFromVulcanGun()
							{
								Is_CanMoveFromValcunGun = true;
							}
							/// <summary>
							/// FOV 5 and touchpad sensitivity 0.5 slow aiming while scoped;
							/// movement, grenade and fire-bottle controls give way to the fire
							/// joystick.
							/// </summary>
							public void SniperCall_In()
							{
								
								PlayerCamera.GetComponent<Camera>().fieldOfView = 5;
								SwipeJoyStick.GetComponent<TouchControlsKit.TCKTouchpad>().sensitivity = 0.5f;
								PlayAreaManager.myScript.SniperScope.gameObject.SetActive(true);
								PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(false);
								PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(true);
								PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(false);
								PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(false);
							}

							public void SniperCall_Out()
							{
								// Restores FOV 60 and sensitivity 2, and brings back the controls
								// hidden by SniperCall_In.
								PlayerCamera.GetComponent<Camera>().fieldOfView = 60;
								SwipeJoyStick.GetComponent<TouchControlsKit.TCKTouchpad>().sensitivity = 2;
								PlayAreaManager.myScript.SniperScope.gameObject.SetActive(false);
								PlayAreaManager.myScript.JoyStick_Fire.gameObject.SetActive(false);
								PlayAreaManager.myScript.JoyStick_Movement.gameObject.SetActive(true);
								PlayAreaManager.myScript.Btn_Grenade.gameObject.SetActive(true);
								PlayAreaManager.myScript.Btn_FireBottle.gameObject.SetActive(true);
							}

							public void HitCall_IN( int HitValue)
							{
								// HitValue 1 or 2 picks the hit animation; both bools are cleared
								// 0.5 s later whichever was set.
								if(HitValue == 1)
								{
									CharacterAnim.GetComponent<Animator> ().SetBool (Is_Hit1, true);
								}
								else if (HitValue == 2)
								{
									CharacterAnim.GetComponent<Animator> ().SetBool (Is_Hit2, true);
								}
								Invoke("HitCall_OUT", 0.5f);
							}

							public void HitCall_OUT()
							{
								CharacterAnim.GetComponent<Animator> ().SetBool (Is_Hit1, false);
								CharacterAnim.GetComponent<Animator> ().SetBool (Is_Hit2, false);
							}

							public void DeadCall_In ()
							{
								// Nothing in this class clears the Dead state or the dead bool
								// once set.
								PlayerState = PlayerStates.Dead;
								CharacterAnim.GetComponent<Animator> ().SetBool (Is_Dead, true);
							}

}
