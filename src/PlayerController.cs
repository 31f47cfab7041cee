/*
 * Moves a character relative to the main camera from two input axes and plays legacy Animation
 * clips for walking, running, idling, being hit and attacking. The public methods set the current
 * speed and crossfade a clip, and Update applies that speed on every frame. Attacking counts
 * attack presses, and a coroutine that restarts itself turns those counts into combos of one to
 * three steps. OnEnable caches the camera, controller and body references that Update depends on.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour
{
	// Camera
	private Transform _mainCameraTransform;

	// Cache
	private Transform _transform;
	private CharacterController _characterController;

	/// <summary>
	/// Update pushes this body as well as moving the CharacterController, so this object needs both
	/// components.
	/// </summary>
	private Rigidbody _rigidbody;

	public float Run_Speed = 4.0f;
	public float Walk_Speed = 2.0f; 
	/// <summary>
	/// Speed used by Update's Move. It is set to Walk_Speed or Run_Speed by the locomotion methods,
	/// and Start resets it to walking.
	/// </summary>
	private float speed;

	private Animation mAnimation;

	private bool isWalking;
	private bool isRunning;
	private bool isIdle;
	private bool isJumping;

	private bool isLightAttacking;
	private bool isMediumAttacking;
	private bool isHeavyAttacking; 
	private bool isKickAttacking;
	private bool isLeftPunching;
	private bool isRightPunching;

	private bool isGotHitting;

	//Combo
	private bool isWeaponAttached = true;
	/// <summary>
	/// Number of attack presses not yet played. Attacking raises it, and CheckComboAttack lowers it
	/// by the number of steps each combo plays.
	/// </summary>
	private int attackingCounter = 0;
	/// <summary>
	/// Initialized true, so the weapon chain (light, medium, heavy) is the one played unless this
	/// changes. Otherwise the punch-and-kick chain is played.
	/// </summary>
	private bool isComboAttack = false;


	/// <summary>
	/// Time that presses are collected before a combo is chosen. Each later wait gives one combo
	/// step time to play before the next crossfade.
	/// </summary>
	private WaitForSeconds comboWaitTime = new WaitForSeconds(0.5f);

	private WaitForSeconds comboLightAttackWaitTime = new WaitForSeconds(1.292f);
	private WaitForSeconds comboMediumAttackWaitTime = new WaitForSeconds(2.375f);
	private WaitForSeconds comboHeavyAttackWaitTime = new WaitForSeconds(2.375f);

	private WaitForSeconds comboLeftPunchAttackWaitTime = new WaitForSeconds(0.792f );
	private WaitForSeconds comboRightPunchAttackWaitTime = new WaitForSeconds(0.625f );
	private WaitForSeconds comboKickAttackWaitTime = new WaitForSeconds(1.667f );

	// Use this for initialization
	void Start ()
	{
		speed = Walk_Speed;

		// The Animation component is taken from the first child, so this object needs at least one
		// child carrying it.
		mAnimation = transform.GetChild (0).GetComponent<Animation> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Set direction from input
		Vector3 direction = new Vector3 (CnControls.CnInputManager.GetAxis ("Horizontal"), 
		                                 CnControls.CnInputManager.GetAxis ("Vertical"));
		Vector3 motionVector = Vector3.zero;
		// Dead zone: axis input shorter than about 0.32 is treated as no input. Facing is changed
		// only while moving, so the character keeps its last heading when input stops.
		if (direction.sqrMagnitude > 0.1f) {
			// The input vector sits in the camera's x/y plane. It is turned into world space, then
			// flattened to the ground and normalized so that camera tilt does not change speed.
			motionVector = _mainCameraTransform.TransformDirection (direction);
			motionVector.y = 0.0f;
			motionVector.Normalize ();
			_transform.forward = motionVector;
		}
		
		// CharacterController.Move http://docs.unity3d.com/ScriptReference/CharacterController.Move.html
		_characterController.Move (motionVector * Time.deltaTime * speed);
		
		// Both moves scale by frame time. For example, speed 4 at 60 fps gives about 0.067 units
		// per frame.
		_rigidbody.AddForce (motionVector * Time.deltaTime * speed);
	}

	/// <summary>
	/// Runs before Start and before the first Update, so the cached references are ready when
	/// Update first uses them.
	/// </summary>
	void OnEnable ()
	{
		// Save references
		_mainCameraTransform = Camera.main.GetComponent<Transform> ();
		_characterController = GetComponent<CharacterController> ();
		_transform = GetComponent<Transform> ();
		_rigidbody = GetComponent<Rigidbody>();
	}

	public void Walking()
	{
		isWalking = true;

		speed = Walk_Speed;

		mAnimation.CrossFade ("Indy_Walk");
	}

	public void WalkingAndRuning()
	{
		isRunning = true;

		speed = Run_Speed;

		mAnimation.CrossFade ("Indy_Run");
	}

	public void StopWalkingAndRunning()
	{
		isWalking = false;
		isRunning = false;

		speed = Walk_Speed;

		Idle ();
	}

	public void Idle()
	{
		isIdle = true;

		// Random.Range with ints excludes the upper bound, so values run from 0 to 9999. Odd
		// values, about half of them, choose the long idle clip.
		if (Random.Range (0, 10000) % 2 == 1) {
			mAnimation.CrossFade ("Indy_Idle_Long");
		} else {
			mAnimation.CrossFade ("Indy_Idle");
		}
	}

	public void Kickking()
	{
		isKickAttacking = true;
		mAnimation.CrossFade ("Indy_Kick");
	}

	public void LightAttacking()
	{
		isLightAttacking = true;
		mAnimation.CrossFade ("Indy_Light_Attack");
	}

	public void MediumAttacking()
	{
		isMediumAttacking = true;
		mAnimation.CrossFade ("Indy_Medium_Attack");
	}

	public void HeavyAttacking()
	{
		isHeavyAttacking = true;
		mAnimation.CrossFade ("Indy_Heavy_Attack");
	}

	public void LeftPunch()
	{
		isLeftPunching = true;
		mAnimation.CrossFade ("Indy_Left_Punch");
	}

	public void RightPunch()
	{
		isRightPunching = true;
		mAnimation.CrossFade ("Indy_Right_Punch");
	}

	public void GotHitting()
	{
		isGotHitting = true;

		mAnimation.CrossFade ("Indy_Got_Hit");
	}

	public bool isPlayerRunning()
	{
		return isRunning;
	}

	public bool isPlayerWalking()
	{
		return isWalking;
	}

	public void Attacking()
	{
		// Only the first press starts the coroutine. Later presses, including those made while a
		// combo plays, only add to the count.
		if (attackingCounter <= 0) {
			++attackingCounter;

			// start combo
			StartCoroutine (CheckComboAttack());
		} else {
			++attackingCounter;
		}

	}

	IEnumerator CheckComboAttack()
	{
		isComboAttack = true;

		// Presses made during this 0.5 s window decide the combo length. For example, two presses
		// give light then medium.
		yield return comboWaitTime;

		if (attackingCounter >= 3) {
			if (isWeaponAttached) {

				mAnimation.CrossFade ("Indy_Light_Attack");
				
				yield return comboLightAttackWaitTime;
				
				mAnimation.CrossFade ("Indy_Medium_Attack");
				
				yield return comboMediumAttackWaitTime;
				
				mAnimation.CrossFade ("Indy_Heavy_Attack");
				
				yield return comboHeavyAttackWaitTime;
			}
			else
			{
				mAnimation.CrossFade ("Indy_Left_Punch");
				
				yield return comboLeftPunchAttackWaitTime;
				
				mAnimation.CrossFade ("Indy_Right_Punch");
				
				yield return comboRightPunchAttackWaitTime;
				
				mAnimation.CrossFade ("Indy_Kick");
				
				yield return comboKickAttackWaitTime;

			}

			// Extra presses stay counted. For example, 4 presses give a three-step chain and leave
			// 1, and the restart then plays a single light attack.
			attackingCounter -= 3;
		} else if (attackingCounter >= 2) {
			if (isWeaponAttached) {
				mAnimation.CrossFade ("Indy_Light_Attack");
				
				yield return comboLightAttackWaitTime;
				
				mAnimation.CrossFade ("Indy_Medium_Attack");
				
				yield return comboMediumAttackWaitTime;
			}
			else
			{

				mAnimation.CrossFade ("Indy_Left_Punch");
				
				yield return comboLeftPunchAttackWaitTime;
				
				mAnimation.CrossFade ("Indy_Right_Punch");
				
				yield return comboRightPunchAttackWaitTime;
			}
			
			attackingCounter -= 2;
		} else if (attackingCounter >= 1) {
			if (isWeaponAttached) {
				mAnimation.CrossFade ("Indy_Light_Attack");

				yield return comboLightAttackWaitTime;
			}
			else
			{
				mAnimation.CrossFade ("Indy_Left_Punch");
				
				yield return comboLeftPunchAttackWaitTime;
			}

			--attackingCounter;
		}

		isComboAttack = false;
		
		// Presses made while the combo played start another collect-and-play cycle. Otherwise the
		// counter is zeroed, so the next Attacking call starts a new coroutine.
		if (attackingCounter > 0) {
			// recall
			StartCoroutine(CheckComboAttack());
		} else {
			attackingCounter = 0;
		}
	}

}
