/*
 * Tracks the player's health, shows it on a fill image, and runs the death sequence when health
 * reaches zero. Both kinds of damage take from the same currentHealth: DamagePlayer for hits on
 * the player and DamagePuppy for hits on the object tagged Puppy. Death sets the Animator's Death1
 * flag, turns on and plays the camera animation, plays sounds and shows the HUD's failure dialog.
 * A static flag records whether a Predator is inside this object's trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
	public DogAttack da;
	public Text healthText;
	private GameObject DogScriptObject;
	private float timer;
	public float startingHealth = 100;
	public float currentHealth = 100;
	Animator anim;
	public Image healthFiller;
	public GamePlayHud hud;

	public GameObject CameraAnim;
	public GameObject Puppy;

	/// <summary>
	/// Static, so it is shared by all instances and readable without a reference. It is set to 1
	/// when a Predator enters the trigger and to 0 when one leaves.
	/// </summary>
	public static int DogInCollider=0;

	GameObject SoundManager;

	// Use this for initialization
	void Awake () {

		// The Animator driving death is looked up by object name, not on this object.
		anim = GameObject.Find ("Tiger_Animation").GetComponent <Animator>();
		currentHealth = startingHealth;
		healthFiller.fillAmount = currentHealth / startingHealth;
	}
	
	void Start()
	{
		SoundManager=GameObject.FindGameObjectWithTag ("Sound");
	}
	// Update is called once per frame
	void Update () {
	}

	public void DamagePlayer(float damageTaken)
	{
		currentHealth -= damageTaken;

		// Health is clamped at zero before the bar is updated, so it never shows a negative fill.
		if (currentHealth <= 0) {
			currentHealth = 0;
			anim.SetBool ("Death1", true);

			CameraAnim.SetActive (true);
			CameraAnim.GetComponent<Animator>().Play("AnimationCamera");

			SoundManager.GetComponent<SoundManager>().PlaySound(11);
			SoundManager.GetComponent<SoundManager>().PlaySound(9);

			hud.ShowFailedDialog();
		}
		// The hit reaction and hit sound also play on the fatal hit, after the death sequence
		// starts.
		da.gotHit ();
		SoundManager.GetComponent<SoundManager>().PlaySound(5);
		
		if (healthFiller != null) {
			// The bar shows the ratio of current to starting health. For example, 30 of 100 gives
			// 0.3.
			healthFiller.fillAmount = currentHealth / startingHealth;
		}



	}

	public void DamagePuppy(float damageTaken)
	{
		currentHealth -= damageTaken;
		GameObject.FindGameObjectWithTag("Puppy").GetComponent<FamilyAI> ().gotHit();

		SoundManager.GetComponent<SoundManager>().PlaySound(5);

		// PlayDeathAnim sets health to zero before the bar update below runs, so the bar empties
		// even when the damage overshoots.
		if ( currentHealth <= 0 ) {

			PlayDeathAnim();

			hud.ShowFailedDialog();
		}
		if (healthFiller != null) {
			healthFiller.fillAmount = currentHealth / startingHealth;
		}
	}

	public void PlayDeathAnim()
	{
		SoundManager.GetComponent<SoundManager>().PlaySound(11);
		SoundManager.GetComponent<SoundManager>().PlaySound(9);

		currentHealth = 0;
		anim.SetBool ("Death1", true);
		
		CameraAnim.SetActive (true);
		
		CameraAnim.GetComponent<Animator>().Play("AnimationCamera");

	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Predator") {
			DogInCollider=1;
			
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Predator") {
			DogInCollider=0;
		}
	}
}
