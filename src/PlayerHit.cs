/*
 * Gives the player's melee hits their effect on whichever animal collider it is touching.
 * OnTriggerEnter and OnTriggerExit keep a single target collider. Update waits for the shared
 * Constant.isPlayerAttack flag, then damages the target if it is a predator or one of the listed
 * prey animals. Each hit spawns a short blood effect and clears the flag, so one attack hits only
 * once. Hitting prey also sends the objects tagged Friend1 and Friend2 to hunt the same animal.
 */
using UnityEngine;
using System.Collections;

public class PlayerHit : MonoBehaviour
{
	AudioSource audio_Source;
	/// <summary>
	/// Set true by mypointerdown and false by mypointerup.
	/// </summary>
	public bool done;
	public GameObject bloodEffect;
	public string predatorTagName = "Predator";
	public string preyTagName = "Huntable";
	public string surfaceName1 = "Untagged";
	public string surfaceName2 = "Terrain";

	GameObject Friend1;
	GameObject Friend2;

	/// <summary>
	/// This is set in OnTriggerEnter and cleared when the stored collider exits.
	/// </summary>
	Collider other;

	// Use this for initialization
	void Start ()
	{
		audio_Source = GetComponent<AudioSource> ();

		Friend1 = FindFriend1 ();
		Friend2 = FindFriend2 ();

	}

	GameObject FindFriend1()
	{
		// The tag search runs only while the cached reference is null, so once an object is found
		// it is reused.
		if (Friend1 == null) {
			Friend1 =GameObject.FindGameObjectWithTag ("Friend1");
		}
		return Friend1;
	}

	GameObject FindFriend2()
	{
		if (Friend2 == null) {
			Friend2 =GameObject.FindGameObjectWithTag ("Friend2");
		}
		return Friend2;
	}
	

	public void mypointerdown ()
	{
		done = true;
	}
	
	public void mypointerup ()
	{
		done = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Constant.isPlayerAttack) {
			
			if(other == null)
			{
				// The attack flag stays set while no target is stored, so a target that enters
				// later is hit on the first frame it is stored.
				return;
			}
			
			// Only BoxColliders take damage. OnTriggerEnter already rejects SphereColliders, and
			// this check also excludes any other collider type.
			if (other.tag == predatorTagName
			    && (other.GetType() == typeof(BoxCollider))) {
				
				Vector3 pos = other.transform.position;
				
				if(other.GetComponent<Dog_AI_Engine>().animalNameType == "Crocodile")
				{
					// Lowering the position here combines with DestroyBlood's offsets. For
					// example, a crocodile at y=0 gets blood at y=1, while other predators at y=0
					// get it at y=3.
					pos.y -= 2;
				}
				
				StartCoroutine(DestroyBlood (pos));
				other.GetComponent<Dog_AI_Engine> ().Damage (Constant.DogAttack);
				
				
				
				Constant.isPlayerAttack = false;
			}
			
			// The prey branches differ only in animalNameType and in how far the blood is lowered,
			// so at most one of them runs per frame. Rabbit and Hen are lowered by 2; Sheep, Stag
			// and Zebra by 1.
			if (other.tag == preyTagName && other.GetComponent<Dog_AI_Engine> ().animalNameType == "Rabbit"
			    && (other.GetType() == typeof(BoxCollider))) {
				Vector3 pos = other.transform.position;
				pos.y -= 2;
				StartCoroutine(DestroyBlood (pos));
				Constant.isPlayerAttack = false;
				other.GetComponent<Dog_AI_Engine> ().Damage (Constant.DogAttack);
				
				// The friend hunt methods read the stored target, so they must run while it is
				// still set, as they do within this frame.
				Friend1Hunt();
				Friend2Hunt();
				
			}
			
			if (other.tag == preyTagName && other.GetComponent<Dog_AI_Engine> ().animalNameType == "Hen"
			    && (other.GetType() == typeof(BoxCollider))) {
				Vector3 pos = other.transform.position;
				pos.y -= 2;
				StartCoroutine(DestroyBlood (pos));
				Constant.isPlayerAttack = false;
				other.GetComponent<Dog_AI_Engine> ().Damage (Constant.DogAttack);
				
				Friend1Hunt();
				Friend2Hunt();
			}
			
			if (other.tag == preyTagName && other.GetComponent<Dog_AI_Engine> ().animalNameType == "Sheep"
			    && (other.GetType() == typeof(BoxCollider))) {
				Vector3 pos = other.transform.position;
				pos.y -= 1;
				StartCoroutine(DestroyBlood (pos));
				Constant.isPlayerAttack = false;
				other.GetComponent<Dog_AI_Engine> ().Damage (Constant.DogAttack);
				
				Friend1Hunt();
				Friend2Hunt();
			}
			
			if (other.tag == preyTagName && other.GetComponent<Dog_AI_Engine> ().animalNameType == "Stag"
			    && (other.GetType() == typeof(BoxCollider))) {
				Vector3 pos = other.transform.position;				
				pos.y -= 1;
				StartCoroutine(DestroyBlood (pos));
				
				Constant.isPlayerAttack = false;
				other.GetComponent<Dog_AI_Engine> ().Damage (Constant.DogAttack);
				
				Friend1Hunt();
				Friend2Hunt();
			}
			
			if (other.tag == preyTagName && other.GetComponent<Dog_AI_Engine> ().animalNameType == "Zebra"
			    && (other.GetType() == typeof(BoxCollider))) {
				Vector3 pos = other.transform.position;				
				pos.y -= 1;
				
				StartCoroutine(DestroyBlood (pos));
				
				Constant.isPlayerAttack = false;
				other.GetComponent<Dog_AI_Engine> ().Damage (Constant.DogAttack);
				
				Friend1Hunt();
				Friend2Hunt();
			}
		}
	}
	IEnumerator DestroyBlood(Vector3 pos)
	{
		
		Vector3 BloodPos = pos;
		// The blood is raised by 3 and moved back by 1 on z from the given position. The instance
		// is destroyed after 0.6 s, so only a short burst is seen.
		BloodPos.y=BloodPos.y+3;
		BloodPos.z = BloodPos.z - 1;
		GameObject Blood =Instantiate (bloodEffect, BloodPos, Quaternion.identity);
		Blood.GetComponent<EllipsoidParticleEmitter> ().emit = true;
		yield return new WaitForSeconds(0.6f);
		Destroy(Blood);
	}
	
	void OnTriggerEnter (Collider other)
	{
		
		// Surfaces and the Puppy clear the current target instead of replacing it.
		if (other.gameObject.tag == surfaceName1 || other.gameObject.tag == surfaceName2 || other.gameObject.tag=="Puppy") {
			this.other = null;
		} else {
			// Any other entering object must carry Dog_AI_Engine. Dead animals and SphereColliders
			// clear the target, so attacks never land on them.
			if (other.gameObject.GetComponent<Dog_AI_Engine> ().currentHealth <= 0||(other.GetType()==typeof(SphereCollider))){
				this.other = null;
				return;
			}
			
			// The latest qualifying entry replaces any earlier target.
			this.other = other;

		}
	}
	
	void OnTriggerExit (Collider other)
	{
		// Only the stored collider's exit clears the target. Other colliders leaving the trigger
		// have no effect.
		if (other == this.other)
			this.other = null;
	}
	void Friend1Hunt()
	{
		if (Friend1 != null) {
			Friend1.GetComponent<Dog_AI_Engine> ().huntMode = true;		
			Friend1.GetComponent<Dog_AI_Engine> ().startHuntTimer=true;
			Friend1.GetComponent<Dog_AI_Engine> ().currentAnimal=other.gameObject;
			// Integer Random.Range excludes the maximum. Offset position falls in -5..4, and
			// offset distance (-7..2 plus 2) also falls in -5..4.
			Friend1.GetComponent<Dog_AI_Engine>().offSetPosition=Random.Range(-5,5);
			Friend1.GetComponent<Dog_AI_Engine>().offSetDistance=Random.Range(-7,3)+2;
		}
	}
	void Friend2Hunt()
	{
		if (Friend2 != null) {
			Friend2.GetComponent<Dog_AI_Engine> ().huntMode = true;		
			Friend2.GetComponent<Dog_AI_Engine> ().startHuntTimer=true;
			Friend2.GetComponent<Dog_AI_Engine> ().currentAnimal=other.gameObject;
			Friend2.GetComponent<Dog_AI_Engine>().offSetPosition=Random.Range(-5,5);
			Friend2.GetComponent<Dog_AI_Engine>().offSetDistance=Random.Range(-7,3)+2;
		}
	}
}
