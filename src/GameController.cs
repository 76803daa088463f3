using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Static reference to public instance of object
	/// </summary>
	public static GameController gc;
	/// <summary>
	/// The Player's total money
	/// </summary>
	public int Money; // total money earned ($)
	/// <summary>
	/// The game start panel.
	/// </summary>
	public GameObject GameStartPanel;
	/// <summary>
	/// has the game started (paused)
	/// </summary>
	public bool GameStarted;
	/// <summary>
	/// The current time at the game (24hs)
	/// </summary>
	public float CurrentTime; // current time in the day

	/// <summary>
	/// The spawn point at the lift of the top floor.
	/// </summary>
	public GameObject SpawnPoint; // at lift of TopFloor
	/// <summary>
	/// The People pivot.
	/// </summary>
	public GameObject PeoplePivot; // children are instantiated to this pivot transform
	/// <summary>
	/// The People instances Controller
	/// </summary>
	public List<Person> People = new List<Person>(); // people instances
	/// <summary>
	/// The game speed.
	/// </summary>
	public float GameSpeed = 1; // game loop speed rate

	/// <summary>
	/// The ground rectangle where all the floor buildings will be stacked.
	/// </summary>
	public Transform Ground; // ground is the bottom offset of every floor... it serves as ScrollRect content
	/// <summary>
	/// The top floor.
	/// </summary>
	public Floor TopFloor; // the top free space for building new floors

	/// <summary>
	/// sequence list of available floors
	/// </summary>
	public List<Floor> floors = new List<Floor>();
	/// <summary>
	/// The free work positions
	/// </summary>
	public List<Workplace> freeWork = new List<Workplace> ();

	/// <summary>
	/// Prefab: residence
	/// </summary>
	public GameObject PF_Residence;
	/// <summary>
	/// Prefab: office
	/// </summary>
	public GameObject PF_Office;
	/// <summary>
	/// Prefab: person
	/// </summary>
	public GameObject PF_Person;

	void Awake(){
		// Set in Awake so other scripts can read gc from their Start and Update.
		gc = this;
	}

	// Use this for initialization
	void Start () {
		Money = 1200;
		// TopFloor is the empty slot above the last built floor, so it sits at index 0 while
		// nothing is built.
		TopFloor.SetUp (0);
	}
	
	// Update is called once per frame
	void Update () {
		// At GameSpeed 1 one in-game hour passes per real second. At speed 3 a full day takes 8
		// seconds.
		CurrentTime += Time.deltaTime * GameSpeed;
		if (CurrentTime >= 24) {
			// Subtracting keeps the overshoot past midnight, so the clock does not drift.
			CurrentTime -= 24;
			foreach(Floor f in floors){
				// Income is paid once per day wrap: 100 per residence and 200 per office. Two
				// residences and one office earn 400.
				if(f is Residence){
					Money += 100;
				}
				if(f is Workplace){
					Money += 200;
				}
			}
		}
	}

	/// <summary>
	/// UI Input: New office building
	/// </summary>
	public void INPUT_NewOffice(){
		if (!GameStarted)
			return;
		// An office costs 500, and the check keeps Money from going below zero.
		if (Money < 500)
			return;
		else
			Money -= 500;

		GameObject o = Instantiate (PF_Office) as GameObject;
		Floor f = o.GetComponent<Floor> ();
		// The new floor takes floors.Count before it is added, so its floorNumber equals its list
		// index. Person relies on this through floors[InFloor].
		f.SetUp (floors.Count);
		floors.Add (f);
		// Moves the free slot up to sit above the new floor.
		TopFloor.SetUp (floors.Count);
	}
	/// <summary>
	/// UI Input: New residence building
	/// </summary>
	public void INPUT_NewResidence(){
		if (!GameStarted)
			return;
		// A residence costs 300.
		if (Money < 300)
			return;
		else
			Money -= 300;

		GameObject o = Instantiate (PF_Residence) as GameObject;
		Floor f = o.GetComponent<Floor> ();
		f.SetUp (floors.Count);
		floors.Add (f);
		TopFloor.SetUp (floors.Count);
	}
	/// <summary>
	/// UI Input: Set the game speed
	/// </summary>
	public void INPUT_GameSpeed(int speed){
		GameSpeed = speed;
	}

	/// <summary>
	/// Resume the game update
	/// </summary>
	public void INPUT_Play(){
		GameStartPanel.SetActive (false);
		// The build inputs stay ignored until this is set.
		GameStarted = true;
	}

	/// <summary>
	/// UI Input: Follow this game
	/// </summary>
	public void INPUT_ProjectHighrise(){
		Application.OpenURL ("http://www.studio.example/highrise/");
	}//> end INPUT_ProjectHighrise
}
