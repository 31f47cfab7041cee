using UnityEngine;

/// <summary>
/// AI of every animal and companion tiger. Damage kills an animal once and counts it against the
/// level's goals; a living predator bites the player or a puppy it touches once a second; a
/// companion in huntMode runs to the side of currentAnimal until it dies or the hunt time ends.
/// A prey that dies is eaten in the HUD's food cut scene; a companion the player first touches is
/// found and saved.
/// </summary>
public class Dog_AI_Engine : MonoBehaviour {

	/// <summary>
	/// 1 while a predator touches the player, 0 after.
	/// </summary>
	public static int DogInn;
	public const float KillXP = 20;
	public const int KillCoins = 50;
	/// <summary>
	/// The prey species in the order of GamePlayHud.Animals, the models of the food cut scene.
	/// </summary>
	static readonly string[] Prey = { "Hen", "Rabbit", "Sheep", "Stag", "Zebra" };

	public string animalNameType;
	public float currentHealth = 100;
	public bool huntMode;
	public bool startHuntTimer;
	public GameObject currentAnimal;
	public int offSetPosition;
	public int offSetDistance;
	public float huntTime = 10;
	public float runSpeed = 12;

	GameObject biteTarget;
	float biteTimer;
	float huntTimer;
	static int noGoal;

	public void Damage(int damage)
	{
		if (currentHealth <= 0)
			return;
		currentHealth -= damage;
		if (currentHealth > 0)
			return;
		// Animals beyond the level's goal still count down their species but leave the total.
		ref int goal = ref Goal (animalNameType);
		if (goal > 0)
			Constant.TotalEnemyToKIll--;
		goal--;
		Constant.PayerCurrentXP += KillXP;
		Constant.LevelBaseCoins += KillCoins;
		StopBiting ();
		if (gameObject.tag == "Huntable")
			Hud ().PlayFoodSceneCutScene (System.Array.IndexOf (Prey, animalNameType), transform.position);
	}

	static GamePlayHud Hud()
	{
		return GameObject.FindGameObjectWithTag ("canvas").GetComponent<GamePlayHud> ();
	}

	static ref int Goal(string type)
	{
		switch (type) {
		case "Hen": return ref Constant.HenTaskToKill;
		case "Rabbit": return ref Constant.RabitTaskToKill;
		case "Sheep": return ref Constant.SheepTaskToKill;
		case "Stag": return ref Constant.StagTaskToKill;
		case "Zebra": return ref Constant.ZebraTaskToKill;
		case "Crocodile": return ref Constant.crocodileTaskToKill;
		case "Bull": return ref Constant.CowTaskToKill;
		case "Wolf": return ref Constant.WolfTaskToKill;
		case "Bear": return ref Constant.BearTaskToKill;
		case "Elephant": return ref Constant.ElephantTaskToKill;
		case "Rhino": return ref Constant.RhinoTaskToKill;
		case "Fox": return ref Constant.FoxTaskToKill;
		case "Panther": return ref Constant.PantherTaskToKill;
		case "Lion": return ref Constant.LionTaskToKill;
		}
		noGoal = 0;
		return ref noGoal;
	}

	void Update()
	{
		if (huntMode)
			Hunt ();
		if (biteTarget == null || currentHealth <= 0)
			return;
		biteTimer += Time.deltaTime;
		if (biteTimer < 1)
			return;
		biteTimer = 0;
		GameObject player = GameObject.FindGameObjectWithTag ("Player");
		PlayerHealth health = player.GetComponent<PlayerHealth> ();
		if (health.currentHealth <= 0)
			return;
		float damage = player.GetComponent<DogAttack> ().damage;
		if (biteTarget.tag == "Player")
			health.DamagePlayer (damage);
		else
			health.DamagePuppy (damage);
	}

	void Hunt()
	{
		if (startHuntTimer)
			huntTimer += Time.deltaTime;
		if (currentAnimal == null || currentAnimal.GetComponent<Dog_AI_Engine> ().currentHealth <= 0 || huntTimer >= huntTime) {
			huntMode = false;
			startHuntTimer = false;
			huntTimer = 0;
			return;
		}
		Vector3 side = currentAnimal.transform.position + new Vector3 (offSetPosition, 0, offSetDistance);
		transform.position = Vector3.MoveTowards (transform.position, side, runSpeed * Time.deltaTime);
		transform.LookAt (currentAnimal.transform);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && Found ())
			Hud ().ShowFriendDialog ();
		if (gameObject.tag != "Predator" || currentHealth <= 0)
			return;
		if (other.tag == "Player" || other.tag == "Puppy") {
			biteTarget = other.gameObject;
			biteTimer = 0;
			if (other.tag == "Player")
				DogInn = 1;
		}
	}

	/// <summary>
	/// Saves the flag of this companion's tag if it is not saved yet; true only then.
	/// </summary>
	bool Found()
	{
		if (gameObject.tag == "Friend1" && !Constant.Getfriend1Status ()) {
			Constant.SetFriend1Status (true);
			return true;
		}
		if (gameObject.tag == "Friend2" && !Constant.Getfriend2Status ()) {
			Constant.SetFriend2Status (true);
			return true;
		}
		if (gameObject.tag == "Wife" && !Constant.GetWifeStatus ()) {
			Constant.SetWifeStatus (true);
			return true;
		}
		return false;
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject == biteTarget)
			StopBiting ();
	}

	void StopBiting()
	{
		if (biteTarget != null && biteTarget.tag == "Player")
			DogInn = 0;
		biteTarget = null;
	}
}
