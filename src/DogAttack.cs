/*
 * Turns joystick axes and button or key presses into animator floats for a player animal. Public
 * pointer handlers pick an integer state, and Update acts on it. Each attack or hit state plays
 * its sounds and starts a timed coroutine once, guarded by a flag. The coroutine later clears the
 * animator floats, the flag and the state, and turns disabled buttons back on. Attacks also set
 * the shared Constant flags for the player attacking and moving until their delay ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CnControls;

/// <summary>
/// Drives the animal's animator from buttons. action is the state: 1 jump, 3 first attack, 5 second
/// attack, 6 eat, 8 hit. Delay coroutines reset it to 0 after the clip length.
/// </summary>
public class DogAttack : MonoBehaviour
{

	public Animator TigerAnimator;
	public AnimationClip attackAnimation;
	public AnimationClip attackAnimation2;

	public AnimationClip jumpAnimation;
	public Button attackButton;
	int action = 0;
	public bool attackNow;
	public bool attackOnce;
	public bool attackOnce1;
	public GameObject AAA;
	public GameObject dialogue;
	public static bool Attack_bool;
	public Button AttackButton2;
	public Button JumpButton;
	bool JumpOnce;
	bool hitOnce;
	public GameObject  MainCamera;
	public ThidPersonExampleController controller;
	public static int Attack_variable = 0;
	public float damage = 5;
	GameObject SoundManager;

	// Use this for initialization
	void Start ()
	{
		// Attack_variable is static, so it keeps its value across scene loads unless reset here.
		Attack_variable = 0;
		SoundManager = GameObject.FindGameObjectWithTag ("Sound");
	}

	// Update is called once per frame
	void Update ()
	{
		// Holding z calls the handler every frame, while attackOnce1 keeps the sound and delay to
		// one per attack.
		if (Input.GetKey ("z")) {
			attack1PointerDown ();
		}
		if (Input.GetKey ("x")) {
			action=1;		
		}

		float h = CnInputManager.GetAxis ("Horizontal");
		float v = CnInputManager.GetAxis ("Vertical");
		TigerAnimator.SetFloat ("parentTree", h);
		// Later writes override earlier ones: h 0.5 with v 0 ends at 0.5318133, while v -0.5
		// passes the 0.2 test but is set back to 0.3980456 by the backward check.
		if (h > 0.000001f || h < -0.000001f || v > 0.000001f || v < -0.000001f) {
			TigerAnimator.SetFloat ("parentTree", 0.3980456f);
			if (h > 0.2f || h < -0.2f || v > 0.2f || v < -0.2f) {
				TigerAnimator.SetFloat ("parentTree", 0.5318133f);
			}
			if (v < -0.000001f || v < -0.2f) {
				TigerAnimator.SetFloat ("parentTree", 0.3980456f);
			}
		}

		// The state blocks run after the movement logic, so an active jump, attack, eat or hit
		// overrides the movement value of parentTree.
		if (action == 1) {
			JumpButton.interactable = false;
			TigerAnimator.SetFloat ("parentTree", 1f);
			// Update runs every frame while action stays 1, so JumpOnce makes the sound and
			// coroutine start once per jump.
			if (JumpOnce) {
				
			} else {
				SoundManager.GetComponent<SoundManager>().PlaySound(8);
				JumpOnce = true;
				StartCoroutine (JumpStop ());
			}

		}
		if (action == 3) {
			TigerAnimator.SetFloat ("parentTree", 0.7993485f);
			TigerAnimator.SetFloat ("Attack", 0.25f);
			if (attackOnce1) {
			
			} else {
				SoundManager.GetComponent<SoundManager>().PlaySound(11);
				SoundManager.GetComponent<SoundManager>().PlaySound(3);
				Constant.isPlayerAttack = true;
				Constant.IsPlayerCanMove = true;
				attackOnce1 = true;
				StartCoroutine (attack2Delay ());
			}
		}
		if (action == 4) {
		}
		if (action == 6) {
			TigerAnimator.SetFloat ("parentTree", 0.8662324f);
		}
		if (action == 7) {
		}
		if (action == 5) {
			TigerAnimator.SetFloat ("parentTree", 0.7993485f);

			TigerAnimator.SetFloat ("Attack", 0.75f);
			if (attackOnce) {
			
			} else {
				SoundManager.GetComponent<SoundManager>().PlaySound(11);
				SoundManager.GetComponent<SoundManager>().PlaySound(4);
				Constant.isPlayerAttack = true;
				Constant.IsPlayerCanMove = true;
				attackOnce = true;
				StartCoroutine (attackDelay ());
			}
			if (Dog_AI_Engine.DogInn == 1) {
			
			}
		}
		// A running attack or jump coroutine is not stopped here, so whichever delay ends first
		// returns action to 0.
		if (action == 8) {
			TigerAnimator.SetFloat ("parentTree", 0.7324647f);
			TigerAnimator.SetFloat ("Hit", 0.62f);
			if (hitOnce) {
			
			} else {
				hitOnce = true;
			
				StartCoroutine (gotHitDelay ());
			}
		}
	}

	IEnumerator JumpStop ()
	{
		yield return new WaitForSeconds (jumpAnimation.length);
		JumpButton.interactable = true;
		TigerAnimator.SetFloat ("parentTree", 0f);
		action = 0;
		JumpOnce = false;
	}

	IEnumerator attackDelay ()
	{
		yield return new WaitForSeconds (attackAnimation.length);
		attackButton.interactable = true;
		TigerAnimator.SetFloat ("parentTree", 0f);
		TigerAnimator.SetFloat ("Attack", 0f);
		action = 0;
		attackOnce = false;
		Constant.isPlayerAttack = false;
		Constant.IsPlayerCanMove = false;

	}

	IEnumerator attack2Delay ()
	{
		yield return new WaitForSeconds (attackAnimation2.length);
		AttackButton2.interactable = true;
		TigerAnimator.SetFloat ("parentTree", 0f);
		TigerAnimator.SetFloat ("Attack", 0f);
		action = 0;
		attackOnce1 = false;
		Constant.isPlayerAttack = false;
		Constant.IsPlayerCanMove = false;
	}

	IEnumerator gotHitDelay ()
	{
		// Clears every once-flag and re-enables both attack buttons, since a hit may cut into
		// either attack.
		yield return new WaitForSeconds (attackAnimation.length);
		attackButton.interactable = true;
		AttackButton2.interactable = true;
		TigerAnimator.SetFloat ("parentTree", 0f);
		TigerAnimator.SetFloat ("Hit", 0f);
		action = 0;
		attackOnce = false;
		attackOnce1 = false;
		JumpOnce = false;
		hitOnce = false;

	}

	/// <summary>
	/// Disabling the second attack button keeps it from switching state mid-attack, and
	/// attack2Delay turns it back on.
	/// </summary>
	public void attack1PointerDown ()
	{
		AttackButton2.interactable = false;
		action = 3;
	}

	/// <summary>
	/// States 2, 4 and 7 do nothing in Update, so the release handlers leave the animator as last
	/// set until a delay coroutine resets it.
	/// </summary>
	public void attack1PointerUp ()
	{
		action = 4;
	}

	public void trackPointerDown ()
	{
		action = 1;
	}

	public void trackPointerUp ()
	{
		action = 2;
	}

	public void attack2 ()
	{
		attackButton.interactable = false;
		action = 5;
	}

	/// <summary>
	/// death1 and idle set the two bools as opposites, so these calls never leave both on.
	/// </summary>
	public void death1 ()
	{
		TigerAnimator.SetBool ("Death1", true);
		TigerAnimator.SetBool ("idle", false);
	}

	public void eatPointerDown ()
	{
		action = 6;
	}

	public void notEatPointerUp ()
	{
		action = 7;
	}

	public void BarkPointerDown ()
	{
	}

	public void notScarePointerUp ()
	{
	}

	public void idle ()
	{
		TigerAnimator.SetBool ("idle", true);
		TigerAnimator.SetBool ("Death1", false);
	}

	public void ok ()
	{
		
		dialogue.SetActive (false);
	}

	public void gotHit ()
	{
		action = 8;
	}
}
