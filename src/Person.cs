using UnityEngine;

public class Person : MonoBehaviour {

	/// <summary>
	/// The residence.
	/// </summary>
	public Residence Home; // person residence
	/// <summary>
	/// The office.
	/// </summary>
	public Workplace Work; // person work place
	/// <summary>
	/// My worker number at the workplace, which picks its doing pivot.
	/// </summary>
	public int WorkerNumber;
	/// <summary>
	/// The floor number the person is in.
	/// </summary>
	public int InFloor; // person located in floor

	/// <summary>
	/// The movement target: the position of a lift or doing pivot on the current floor.
	/// </summary>
	public Vector3 MovementTarget;
	/// <summary>
	/// Whether this instance has visited lift
	/// </summary>
	public bool VisitedLift;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// person movement target position
		if (MovementTarget != Vector3.zero) {
			// Moves at 400 units per second, scaled by GameSpeed. Vector3.zero counts as having no
			// target yet.
			this.transform.position = Vector3.MoveTowards (this.transform.position,
			                                              MovementTarget,
			                                              400 * Time.deltaTime * GameController.gc.GameSpeed);
		}

		// take a free work position
		if (this.Work == null && GameController.gc.freeWork.Count>0) {
			// Takes the first free slot. A Workplace is listed three times, so up to three people
			// share one office.
			this.Work = GameController.gc.freeWork[0];
			GameController.gc.freeWork.RemoveAt(0);
			// The count before adding gives 0, 1 or 2, which selects that worker's doing pivot.
			this.WorkerNumber = this.Work.Workers.Count;
			this.Work.Workers.Add(this);
		}

		// daily actions scripting by time
		if (GameController.gc.CurrentTime > 7
		    && GameController.gc.CurrentTime < 17) {

						// work day activities

						if (Work != null) { // person has work
								// From 7 to 17 the person heads to work, otherwise home. On every
								// floor they go to the lift first.
								if (!VisitedLift || InFloor != Work.floorNumber) {
										GoToLift ();
										// Within 4 units of the lift counts as arrived. InFloor
										// then moves one floor toward the target, and VisitedLift
										// resets so the lift is visited again there.
										if (Vector3.Distance (this.transform.position, MovementTarget) < 4) { // has arrived to next floor
												if (InFloor > Work.floorNumber) {
														VisitedLift = false;
														InFloor--;
												} else if (InFloor < Work.floorNumber) {
														VisitedLift = false;
														InFloor++;
												} else {
														// This is only reached on the target floor, and
														// switches the person to the doing position.
														VisitedLift = true;
												}
										}
								} else {
										GoToDoingInFloor ();
								}//> end if VisitedLift
						}//> end Work is not null
				}
		else{
						// home day activities

						if (Home != null) { // person has home
								// Same lift routine as the work trip, aimed at the home floor.
								if (!VisitedLift || InFloor != Home.floorNumber) {
										GoToLift ();
										if (Vector3.Distance (this.transform.position, MovementTarget) < 4) { // has arrived to next floor
												if (InFloor > Home.floorNumber) {
														VisitedLift = false;
														InFloor--;
												} else if (InFloor < Home.floorNumber) {
														VisitedLift = false;
														InFloor++;
												} else {
														VisitedLift = true;
												}
										}
								} else {
										GoToDoingInFloor ();
								}//> end if VisitedLift
						}//> end Home is not null
				}//> end dayTime
	}

	public void SetUp(Residence home){
		Home = home;
	}

	/// <summary>
	/// Move the person to the lift in current floor
	/// </summary>
	public void GoToLift(){
		// InFloor must be a valid index into floors. A person's own home floor always is.
		Floor currentFloor = GameController.gc.floors[this.InFloor];
		MovementTarget = currentFloor.LiftPivot.transform.position;
	}

	/// <summary>
	/// Move the person to it's working position in current floor
	/// </summary>
	public void GoToDoingInFloor(){
		Floor currentFloor = GameController.gc.floors [this.InFloor];
		MovementTarget = currentFloor.GetFloorWorkPos (this.WorkerNumber).transform.position;
	}
}
