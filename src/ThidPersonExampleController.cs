/*
 * Drives the player character. On enable it moves to the selected level's start point, spawns
 * companions around it and starts accepting input 1.5 seconds later. Each frame it moves the
 * CharacterController relative to the camera, with a speed tier picked from stick strength, and
 * plays one clip per change of movement state. Strong input drains an energy value and no input
 * refills it. At zero, time stops and an energy dialog offers to end the run or buy a refill.
 * Constant.IsDialogShow is the shared flag that idles Update while a dialog is up.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using CnControls;

/// <summary>
/// OnEnable fetches this controller, and every Update moves through it.
/// </summary>
[RequireComponent(typeof(CharacterController))]


public class ThidPersonExampleController : MonoBehaviour {

	
	/// <summary>
	/// Overwritten each active frame: 12 for a strong push, 3 for a strong push while inplane is
	/// set, and 4 for a weak or no push. It also scales the gravity step.
	/// </summary>
	public float MovementSpeed = 10;
    float speed=30;

public GameObject InAppsDialog;

        public float multiplying_factor;
		public bool inplane=false;
	
		public bool jumping=false;

        
	private Transform _mainCameraTransform;
	private Transform _transform;
	private CharacterController _characterController;
	private Collision collision;
	private Vector3 DogRotation;
	private Terrain terrain;
	private Dog_AI_Engine DogEngineObject;
	Quaternion originalLookRotation;

    public GameObject Friend1;
    public GameObject friend2;
    public GameObject Wife;

    public GameObject Puppy;

    public SmoothFollow Camerafollow;

    bool isGravity;

    Rigidbody _rigidbody;

    public UnityEngine.UI.Image EnergyBar; 

   public GameObject EnergyDialog;

    /// <summary>
    /// MinEnergy is the current energy. Each second of strong input drains one unit and each second
    /// of no input refills one unit toward MaxEnergy; because each step is one frame's deltaTime,
    /// it can land just past 0 or MaxEnergy.
    /// </summary>
    public float MinEnergy = 100;
    public float MaxEnergy = 100;

    bool IsEnergyFinish;
    public Text Message;

    public GameObject CNControls;

    public GameObject UserCoinsHud;

    public GameObject EnergyParticle;
    
    public Text UserCoins;

    GameObject SoundManager;

    /// <summary>
    /// Latches so each clip plays once per state: strong push, weak push, backward or sideways
    /// push, and rest. Any movement clip clears isSoundStop, and rest clears the other three.
    /// </summary>
    bool isSound;
    bool isSoundBack;
    bool isSoundTrack;
    bool isSoundStop;

    /// <summary>
    /// False until SetPlayerActive runs, which keeps Update idle for the first 1.5 seconds.
    /// </summary>
    bool isPlayerActive;
    void Awake()
    {
        // The energy dialog sets timeScale to 0, and that global setting persists across scene
        // loads, so a reloaded scene would otherwise start frozen.
        Time.timeScale = 1;
    }


	void OnEnable()
	{
        // Must come before SetFriends, which reads this flag to choose adult or young puppies.
        if (Constant.Selected_Level == 26)
        {
            Constant.SetPuppiesAdult(true);
        }

        // Placed first so that companions spawn around the level's start point.
        SetDogPos();

        Invoke("SetPlayerActive", 1.5f);

        _mainCameraTransform =  Camera.main.GetComponent<Transform>();
		_characterController = GetComponent<CharacterController>();
		_transform = GetComponent<Transform>();
        _rigidbody = GetComponent<Rigidbody>();

        SetFriends();
    }
	 
	void Start()
	{
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
    }

	// Update is called once per frame
	public void Update ()
    {
        // Early exits skip movement, energy and sound before activation, while
        // Constant.IsPlayerCanMove is true, and while a dialog is shown.
        if (!isPlayerActive)
        {
            return;
        }

            if (Constant.IsPlayerCanMove)
        {
            return;
        }

        if (Constant.IsDialogShow)
        {
            return;
        }

        // Stick values fill the camera-space x/y plane, with z staying 0, for TransformDirection
        // below.
        var move = new Vector3(CnInputManager.GetAxis("Horizontal"), CnInputManager.GetAxis("Vertical"));

        var forward = Vector3.zero;

        // Only exactly zero input counts as rest; a stick strength between 0 and about 0.22
        // neither drains nor refills energy.
        if (move.sqrMagnitude == 0)
        {
            if(MinEnergy < MaxEnergy)
                {
                    MinEnergy += Time.deltaTime;
                    EnergyBar.fillAmount = MinEnergy / MaxEnergy;
                }

            isSound = false;
            isSoundBack = false;
            isSoundTrack = false;
            
            if(!isSoundStop)
            {
                SoundManager.GetComponent<SoundManager>().PlaySound(11);
                isSoundStop = true;
            }
           
        }

        // A squared magnitude of 0.05 is a stick strength of about 0.224. A half push gives 0.25
        // and lands here, while a 0.2 push gives 0.04 and lands in the weak branch. Exactly 0.05
        // matches neither branch, so MovementSpeed keeps its last value.
        if (move.sqrMagnitude >.05)
        {
            if(MinEnergy > 0)
            {
                MinEnergy -= Time.deltaTime;
                EnergyBar.fillAmount = MinEnergy / MaxEnergy;
            }
            else
            {
                // Out of energy: time stops, and Constant.IsDialogShow makes later frames return
                // at once until HideEnergyParticle clears it. The rest of this frame still runs.
                SoundManager.GetComponent<SoundManager>().PlaySound(11);
                SoundManager.GetComponent<SoundManager>().PlaySound(39);
                Constant.IsDialogShow = true;
                EnergyDialog.SetActive(true);
                UserCoinsHud.SetActive(true);
                UserCoins.text = PlayerPrefs.GetInt(Constant.PlayerCoins).ToString();
                CNControls.SetActive(false);
                Time.timeScale = 0;
            }  
            
            if(!isSound)
            {
                SoundManager.GetComponent<SoundManager>().PlaySound(11);
                SoundManager.GetComponent<SoundManager>().PlaySound(6);
                isSound = true;
                isSoundStop = false;
            }

            if (!inplane)
            {
                MovementSpeed = 12f;
            }

            else if (inplane)
            {
                MovementSpeed = 3f;
            }
        }

        else if(move.sqrMagnitude < .05)
        {
            // Zero input lands here too, so resting frames use 4 for the gravity-only step.
            MovementSpeed = 4;

            // The > 0 test keeps the weak-push clip from playing on resting frames.
            if (move.sqrMagnitude < .05 && move.sqrMagnitude > 0 && !isSoundTrack)
            {
                SoundManager.GetComponent<SoundManager>().PlaySound(11);
                SoundManager.GetComponent<SoundManager>().PlaySound(7);
                isSoundTrack = true;
                isSoundStop = false;
            }
        }

        // Any backward push, however small, or a sideways push of at least 0.1 sets
        // Camerafollow.rotationDamping to 0; otherwise it is set to 1.5.
        if ((move.y <= -0.00000001) || (move.x >= 0.1) || (move.x <= -0.1))
        {
            Camerafollow.rotationDamping = 0;

            if (!isSoundBack)
            {
                SoundManager.GetComponent<SoundManager>().PlaySound(11);
                SoundManager.GetComponent<SoundManager>().PlaySound(7);
                isSoundBack = true;
                isSoundStop = false;
            }
        }
        else
        {
            Camerafollow.rotationDamping = 1.5f;
        }

        // Heading changes only with input, so the last heading is kept at rest. Vertical input
        // maps to the camera's up axis, which has a ground-plane part only when the camera is
        // pitched. Flattening and normalizing give a unit heading for any stick strength.
        if (move.sqrMagnitude > 0.00001F)
            {
                forward = _mainCameraTransform.TransformDirection(move);
                forward.y = 0;
                forward.Normalize();
                _transform.forward = forward;
            }
        // Gravity is added as a constant velocity and is scaled by MovementSpeed too. With the
        // default (0, -9.81, 0) and speed 4, the push is 39.24 units per second downward, applied
        // even at rest.
        forward += Physics.gravity;
        _characterController.Move(forward * Time.deltaTime * MovementSpeed);
    }

    /// <summary>
    /// Ends the run through the Player's death animation and the canvas failed dialog.
    /// Constant.IsDialogShow stays set and the joystick stays hidden, so Update stays idle.
    /// </summary>
    public void On30ThrustPressed()
    {
        Time.timeScale = 1;

        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        EnergyDialog.SetActive(false);

        UserCoinsHud.SetActive(false);

        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().PlayDeathAnim();
        GameObject.FindGameObjectWithTag("canvas").GetComponent<GamePlayHud>().ShowFailedDialog();
    }

    public void On100ThrustPressed()
    {
        // Time resumes before the coin check so that the WaitForSeconds coroutines below, which
        // count scaled time, can finish.
        Time.timeScale = 1;

        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // Costs 500 saved coins, so 650 becomes 150. Energy and the joystick return at once, but
        // control resumes only when HideEnergyParticle clears the dialog flag 4 seconds later.
        if (PlayerPrefs.GetInt(Constant.PlayerCoins) >= 500)
        {
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) - 500);

            EnergyParticle.SetActive(true);

            StartCoroutine(HideEnergyParticle());

            MinEnergy = MaxEnergy;
            EnergyDialog.SetActive(false);

            UserCoinsHud.SetActive(false);

            SoundManager.GetComponent<SoundManager>().PlaySound(10);

            CNControls.SetActive(true);
        }

        else
        {
            // Without enough coins, the energy dialog and the dialog flag stay up and the purchase
            // dialog opens; the message clears after 2 seconds.
            Message.text = "You Dont Have Enough Coins...!";

            StartCoroutine(HideMessage());

            InAppsDialog.SetActive(true);


        }

       
    }

     

    IEnumerator HideMessage()
    {
        yield return new WaitForSeconds(2);

        Message.text = string.Empty;

    }

    IEnumerator HideEnergyParticle()
    {
        yield return new WaitForSeconds(4);
        EnergyParticle.SetActive(false);

        Constant.IsDialogShow = false;
    }

    void SetPlayerActive()
    {
        isPlayerActive = true;
    }
    /// <summary>
    /// Companions spawn at x offsets from the player with no rotation: Friend1 at -5, friend2 and
    /// Wife both at +5, and puppies all at +2.
    /// </summary>
    void SetFriends()
    {
        if (Constant.Getfriend1Status())
        {
            Instantiate(Friend1, new Vector3(this.gameObject.transform.position.x - 5, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
        }

       if(Constant.Getfriend2Status())
        {
            Instantiate(friend2, new Vector3(this.gameObject.transform.position.x + 5, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
        }

       if(Constant.GetWifeStatus())
        {
            Instantiate(Wife, new Vector3(this.gameObject.transform.position.x + 5, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
        }
        if(Constant.GetPuppiesAdult()==false)
        {

            // Levels 23 to 25 raise the saved puppy count to at least 1, 2 and 3, never lowering
            // it. Level 24 with a saved 0 stores and spawns 2, while a saved 3 spawns 3.
            if (Constant.Selected_Level >= 23 && Constant.Selected_Level <= 25)
            {

                if (Constant.Selected_Level == 23 && PlayerPrefs.GetInt(Constant.PuppyCount) <= 0)
                {
                    PlayerPrefs.SetInt(Constant.PuppyCount, 1);
                }

                if (Constant.Selected_Level == 24 && PlayerPrefs.GetInt(Constant.PuppyCount) <= 1)
                {
                    PlayerPrefs.SetInt(Constant.PuppyCount, 2);
                }

                if (Constant.Selected_Level == 25 && PlayerPrefs.GetInt(Constant.PuppyCount) <= 2)
                {
                    PlayerPrefs.SetInt(Constant.PuppyCount, 3);
                }

                int Count = PlayerPrefs.GetInt(Constant.PuppyCount);

                for (int i = 0; i < Count; i++)
                {
                    Instantiate(Puppy, new Vector3(this.gameObject.transform.position.x + 2, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
                }
            }

            else
            {
                // On other levels the saved count is spawned as is; zero or less spawns none.
                int Count = PlayerPrefs.GetInt(Constant.PuppyCount);

                for (int i = 0; i < Count; i++)
                {
                    Instantiate(Puppy, new Vector3(this.gameObject.transform.position.x + 2, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
                }
            }
            
           
        }
        else if(Constant.GetPuppiesAdult())
        {
            // Adult puppies use the friend2 prefab, three of them at x offsets -1, -2 and -3.
            int Count = 3;

            for(int i=1;i<=Count;i++)
            {
                Instantiate(friend2, new Vector3(this.gameObject.transform.position.x - i, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Sets the start point for levels 1 to 30, and levels 24, 25 and 29 are also turned to 180
    /// degrees about y. Any other level number leaves the transform where the scene placed it.
    /// </summary>
    void SetDogPos()
    {
        if(Constant.Selected_Level == 1)
        {
            this.gameObject.transform.position = new Vector3(-21, -30, -244);
        }

        else if(Constant.Selected_Level == 2)
        {
            this.gameObject.transform.position = new Vector3(-118, -28.8f, -254);
        }

        else if (Constant.Selected_Level == 3)
        {
            this.gameObject.transform.position = new Vector3(194,-29.5f,-188);
        }

        else if (Constant.Selected_Level == 4)
        {
            this.gameObject.transform.position = new Vector3(274, -28.30f, -441);
        }

        else if (Constant.Selected_Level == 5)
        {
            this.gameObject.transform.position = new Vector3(-190, -28.6f, -461);
        }

        else if (Constant.Selected_Level == 6)
        {
            this.gameObject.transform.position = new Vector3(-425, -27,-192);
        }

        else if (Constant.Selected_Level == 7)
        {
            this.gameObject.transform.position = new Vector3(-252, -30.7f, -547);
        }

        else if (Constant.Selected_Level == 8)
        {
            this.gameObject.transform.position = new Vector3(-232,-29.35f,-695);
        }

        else if(Constant.Selected_Level==9)
        {
            this.gameObject.transform.position = new Vector3(-90, -20.2f, -680);
        }

        else if(Constant.Selected_Level == 10)
        {
            this.gameObject.transform.position = new Vector3(113, -30.7f, -612);
        }

        else if(Constant.Selected_Level == 11)
        {
            this.gameObject.transform.position = new Vector3(-178, -30.20f, -274);
        }

        else if(Constant.Selected_Level == 12)
        {
            this.gameObject.transform.position = new Vector3(-338, -30,-212);
        }

        else if(Constant.Selected_Level == 13)
        {
            this.gameObject.transform.position = new Vector3(-240, -31.6f, -521);
        }

        else if(Constant.Selected_Level == 14)
        {
            this.gameObject.transform.position = new Vector3(-60, -26.9f, -604);
        }

        else if(Constant.Selected_Level == 15)
        {
            this.gameObject.transform.position = new Vector3(-98, -29.4f, -242);
        }

        else if (Constant.Selected_Level == 16)
        {
            this.gameObject.transform.position = new Vector3(187, -28.6f, -454);
        }

        else if (Constant.Selected_Level == 17)
        {
            this.gameObject.transform.position = new Vector3(-75, -29, -455);
        }

        else if (Constant.Selected_Level == 18)
        {
            this.gameObject.transform.position = new Vector3(270, -28.3f, -446);
        }
        else if(Constant.Selected_Level == 19)
        {
            this.gameObject.transform.position = new Vector3(-380, -28.4f, -357);
        }

        else if(Constant.Selected_Level == 20)
        {
            this.gameObject.transform.position = new Vector3(-125, -28.1f, -492);
        }
        else if(Constant.Selected_Level == 21)
        {
            this.gameObject.transform.position = new Vector3(139, -29.8f, -315);
        }

        else if (Constant.Selected_Level == 22)
        {
            this.gameObject.transform.position = new Vector3(128, -31, -507);
        }

        else if (Constant.Selected_Level == 23)
        {
            this.gameObject.transform.position = new Vector3(-284, -28.8f, -165);
        }

        else if (Constant.Selected_Level == 24)
        {
            this.gameObject.transform.position = new Vector3(-217, -30.50f, -484);
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        else if (Constant.Selected_Level == 25)
        {
            this.gameObject.transform.position = new Vector3(103, -28, -409);
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        else if (Constant.Selected_Level == 26)
        {
            this.gameObject.transform.position = new Vector3(17, -30.20f, -588);
        }

        else if (Constant.Selected_Level == 27)
        {
            this.gameObject.transform.position = new Vector3(-154, -30, -268);
        }

        else if (Constant.Selected_Level == 28)
        {
            this.gameObject.transform.position = new Vector3(112, -30.8f, -608);
        }

        else if (Constant.Selected_Level == 29)
        {
            this.gameObject.transform.position = new Vector3(-55, -29.20f, -230);
            this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }

        else if (Constant.Selected_Level == 30)
        {
            this.gameObject.transform.position = new Vector3(122, -30.25f, -460);
            
        }


    }
}
