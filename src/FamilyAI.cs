using UnityEngine;
using System.Collections;

/// <summary>
/// Companion that wanders around its start point until the player leaves its trigger, then follows
/// the player.
/// </summary>
public class FamilyAI : MonoBehaviour
{
	Transform FamilyTransform;
	public Transform playerTraform;
	public NavMeshAgent self;
	
	Animation animation;
	Vector3 startPosition;
	bool isPuppiStop;
	
	public string playerTagName = "Player";
	public string preyTagName = "Huntable";
	public string predatorTagName="Predator";
	public int wanderRange = 20;
	// Use this for initialization
	void Start()
	{
		animation = GetComponent<Animation>();			
		animation.Play("Walk", PlayMode.StopAll);
		
		animation["Walk"].wrapMode = WrapMode.Loop;
		animation["Runing Fast"].wrapMode = WrapMode.Loop;
		startPosition = transform.position;
	}
	void OnTriggerEnter(Collider other)
	{
		
	}
	// Update is called once per frame
	void Update ()
	{
		// With no player found yet, a new random wander target is picked once the last one is close.
		if (playerTraform == null) {
			if (self.remainingDistance<=5)
				Wander();
			return;
		}

		if(self.enabled==true)
		{
			// Follow point is offset 5 units on x and -0.8 on z so the pet stays beside the player
			// rather than on them.
			self.SetDestination(new Vector3(playerTraform.position.x+5, playerTraform.position.y, playerTraform.position.z-0.8f));
			if (self.remainingDistance>10)
			{
				self.Resume();
				animation.Play("Runing Fast", PlayMode.StopAll);
				
			}
		}
		
		// Runs even when the agent is disabled; isPuppiStop blocks it for 5 seconds after a hit, and a
		// stopped agent waits for the running WalkAnim.
		if (self.remainingDistance<=5 && !isPuppiStop && !self.isStopped) {
			self.Stop();
			StartCoroutine(WalkAnim());
		}
	}
	IEnumerator WalkAnim()
	{
		yield return new WaitForSeconds(1);
		self.Resume();
		if(self.remainingDistance<=5)
		{
			// Once close, wandering recentres on the player's current position.
			startPosition=playerTraform.position;
			Wander();
		}
	}
	void OnTriggerExit(Collider other)
	{
		// Leaving, not entering, the trigger is what marks the pet as found.
		if(other.gameObject.tag == playerTagName)
		{
			playerTraform=other.gameObject.transform;
			Constant.IsPuppyHave=true;
		}
	}
	void Wander()
	{
		// Target lies in a square of side wanderRange centred on startPosition; with 20 that is
		// ±10 on x and z.
		Vector3 targetpoint = startPosition + new Vector3(Random.Range(-wanderRange*0.5f,wanderRange*0.5f),0,Random.Range(-wanderRange*0.5f,wanderRange*0.5f));
		
		NewDestination(targetpoint);
		animation.CrossFade("Walk");
	}
	
	public void NewDestination(Vector3 targetPoint)
	{
		if(self.enabled==true)
		{
			self.SetDestination(targetPoint);
		}
	}

	public void gotHit()
	{
		
		GetComponent<Animation>().Play("Hit Front",PlayMode.StopAll);
		isPuppiStop = true;
		StartCoroutine(StartWandering());
	}

	IEnumerator StartWandering()
	{
		yield return new WaitForSeconds(5);
		isPuppiStop = false;
	}
}
