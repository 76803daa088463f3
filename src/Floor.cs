using UnityEngine;

public class Floor : MonoBehaviour {

	//-- Public Properties
	/// <summary>
	/// The floor number
	/// </summary>
	public int floorNumber;
	/// <summary>
	/// The lift pivot (population spawn position)
	/// </summary>
	public GameObject LiftPivot;
	/// <summary>
	/// The doing pivot. Primary working position for worker 1
	/// </summary>
	public GameObject DoingPivot;
	/// <summary>
	/// The doing pivot2. Secondary working position for worker 2
	/// </summary>
	public GameObject DoingPivot2;
	/// <summary>
	/// The doing pivot3. Alternative working position for worker 3
	/// </summary>
	public GameObject DoingPivot3;


	RectTransform rt;
	
	// Use this for initialization
	void Start () {
		rt = GetComponent<RectTransform> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Gets the floor work position. 
	/// </summary>
	/// <param name="workPos">Work position / person</param>
	public virtual GameObject GetFloorWorkPos(int workPos){
		// A plain floor has one work position, whatever workPos is.
		return DoingPivot;
	}

	/// <summary>
	/// Sets up the floor (building rectangle) for draw in the game world space
	/// </summary>
	/// <param name="floor">Floor.</param>
	public virtual void SetUp(int floor){
		// SetUp runs straight after Instantiate, possibly before Start, so the RectTransform is
		// fetched here as well.
		rt = GetComponent<RectTransform> ();
		rt.SetParent (GameController.gc.Ground);
		floorNumber = floor;
		// Floors stack 36.2 units apart above the ground. For example, floor 2 sits at y = -2.3 +
		// 2 × 36.2 = 70.1.
		rt.anchoredPosition = new Vector2 (0, -2.3f + floor * 36.2f);

	}
}
