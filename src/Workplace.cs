using UnityEngine;
using System.Collections.Generic;

public class Workplace : Floor {
	/// <summary>
	/// The workers.
	/// </summary>
	public List<Person> Workers = new List<Person>(); // people working here

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Gets the floor work position.
	/// </summary>
	/// <returns>The floor work position.</returns>
	/// <param name="workPos">Work position.</param>
	public override GameObject GetFloorWorkPos (int workPos)
	{
		switch (workPos) {
		case 0: return DoingPivot;
		case 1: return DoingPivot2;
		case 2: return DoingPivot3;
		// Worker numbers above 2 fall back to the first pivot.
		default: return DoingPivot;
		}
	}

	public override void SetUp (int floor)
	{
		base.SetUp (floor);
		// to have more than 1 person workable here
		GameController.gc.freeWork.Add (this);
		GameController.gc.freeWork.Add (this);
		GameController.gc.freeWork.Add (this);
	}
}
