using UnityEngine;

public class Residence : Floor {

	/// <summary>
	/// The resident.
	/// </summary>
	public Person Resident;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public override void SetUp (int floor)
	{
		base.SetUp (floor);

		// The person is only created once, so calling SetUp again does not spawn a second
		// resident.
		if (Resident == null) {
			GameObject p = Instantiate(GameController.gc.PF_Person) as GameObject;
			Resident = p.GetComponent<Person>();
			// Starts at the top-floor lift, then is grouped under PeoplePivot.
			p.transform.position = GameController.gc.SpawnPoint.transform.position;
			p.transform.localScale = Vector3.one;
			Resident.SetUp (this);
			p.transform.SetParent(GameController.gc.PeoplePivot.transform);
		}

	}
}
