/*
 * Each test starts from the splash with Example.Start, whose LoadLevel clears the engine's static
 * scene list so nothing carries over from an earlier test; it then runs frames with Example.Wait
 * and presses buttons by calling GameController's INPUT methods directly. Checks read the
 * controller's fields, world positions and the Text components the host wired up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's static state, never run in parallel.
public class GameTests {

	/// <summary>
	/// Loads the splash and waits until the game scene has run for half a second.
	/// </summary>
	static GameController Game () {
		Example.Start ();
		// That is 1024 frames of 1/64 s; the splash test's waits add up to 992 frames, 15.5 s, by
		// which the game scene has loaded.
		Example.Wait (16);
		return GameController.gc;
	}

	static GameController Play () {
		GameController gc = Game ();
		// Unlike the host's Command, no frame runs after the press, so only what INPUT_Play does
		// at once is seen.
		gc.INPUT_Play ();
		return gc;
	}

	static float Y (Component c) {
		return c.transform.position.y;
	}

	[Fact]
	public void SplashFadesBothLogosThenLoadsTheGame () {
		Example.Start ();
		SplashController s = Example.Splash;
		Example.Wait (1);
		Assert.Equal ((814, 458, false), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal ((0.5f, true), (s.img1.alpha, s.as1.isPlaying));
		Example.Wait (1);
		Assert.Equal (1, s.img1.alpha);
		Example.Wait (1.5f);
		Assert.Equal (0.5f, s.img1.alpha);
		// Wait rounds to whole frames: 0.7 s is 44.8 frames, run as 45.
		Example.Wait (0.7f);
		Assert.Equal ((0f, 0f), (s.img1.alpha, s.img2.alpha));
		Example.Wait (3.3f);
		Assert.Equal ((0.5f, true), (s.img2.alpha, s.as2.isPlaying));
		Example.Wait (7.9f);
		Assert.Equal ("splash", Example.Loaded);
		Example.Wait (0.1f);
		Assert.Equal ("scene", Example.Loaded);
	}

	[Fact]
	public void BuildingWaitsForPlay () {
		GameController gc = Game ();
		gc.INPUT_NewOffice ();
		gc.INPUT_NewResidence ();
		// Before Play, presses cost nothing and build nothing; after it an office takes 500,
		// leaving 700.
		Assert.Equal ((1200, 0, true), (gc.Money, gc.floors.Count, gc.GameStartPanel.activeSelf));
		gc.INPUT_Play ();
		gc.INPUT_NewOffice ();
		Assert.Equal ((700, 1, false), (gc.Money, gc.floors.Count, gc.GameStartPanel.activeSelf));
	}

	[Fact]
	public void OfficesStackAndOfferThreeWorkPlaces () {
		GameController gc = Play ();
		gc.INPUT_NewResidence ();
		gc.INPUT_NewOffice ();
		gc.INPUT_NewOffice ();
		// A residence at 300 and an office at 500 leave 400, too little for the second office, so
		// only two floors exist.
		Assert.Equal (400, gc.Money);
		Assert.Equal (new [] { 0, 1 }, gc.floors.Select (f => f.floorNumber));
		Assert.Equal (36.2f, Y (gc.floors [1]) - Y (gc.floors [0]), 3);
		// The top floor moves up with each new floor, keeping it 36.2 above the highest.
		Assert.Equal (36.2f, Y (gc.TopFloor) - Y (gc.floors [1]), 3);
		Assert.Equal (3, gc.freeWork.Count (w => w == gc.floors [1]));
	}

	[Fact]
	public void ResidenceBringsItsResidentAtTheTopFloorLift () {
		GameController gc = Play ();
		Vector3 spawn = gc.SpawnPoint.transform.position;
		gc.INPUT_NewResidence ();
		Person resident = ((Residence) gc.floors [0]).Resident;
		Assert.Equal (spawn, resident.transform.position);
		Assert.Same (gc.PeoplePivot.transform, resident.transform.parent);
		Assert.Equal (900, gc.Money);
		gc.Money = 299;
		// 299 is one short of a residence's cost of 300, so nothing is built.
		gc.INPUT_NewResidence ();
		Assert.Equal ((299, 1), (gc.Money, gc.floors.Count));
	}

	[Fact]
	public void ADayAtSpeedThreeTakesEightSecondsAndPaysAtMidnight () {
		GameController gc = Play ();
		gc.INPUT_NewResidence ();
		gc.INPUT_NewResidence ();
		gc.INPUT_NewOffice ();
		gc.INPUT_GameSpeed (3);
		// 8 s is 512 frames; building left 100, so midnight's pay accounts for the other 400.
		Example.Wait (8);
		// The game scene started half an hour in; the wrap keeps what passed 24.
		Assert.Equal ((500, 0.5f), (gc.Money, gc.CurrentTime));
	}

	[Fact]
	public void ScreenShowsMoneyAndTime () {
		GameController gc = Game ();
		Assert.Equal ("$1200", Example.FundsText.text);
		// At speed zero the clock stands still during the frame, so the shown time is the one set:
		// 0.09 h is 5.4 minutes, shown as 05.
		gc.INPUT_GameSpeed (0);
		gc.CurrentTime = 13.75f;
		Example.Wait (Example.Frame);
		Assert.Equal ("13:45", Example.ClockText.text);
		gc.CurrentTime = 7.09f;
		Example.Wait (Example.Frame);
		Assert.Equal ("7:05", Example.ClockText.text);
	}

	[Fact]
	public void ResidentsRideToTheirDesksAndHome () {
		GameController gc = Play ();
		// Enough for four residences at 300 and one office at 500, so the office is floor 4.
		gc.Money = 1700;
		for (int i = 0; i < 4; i++)
			gc.INPUT_NewResidence ();
		gc.INPUT_NewOffice ();
		gc.INPUT_GameSpeed (3);
		Person[] people = gc.floors.OfType<Residence> ().Select (r => r.Resident).ToArray ();
		var floorsPassed = new List<int> ();
		while (gc.CurrentTime < 10) {
			Example.Wait (Example.Frame);
			floorsPassed.Add (people [0].InFloor);
		}
		Assert.Equal (new [] { 0, 1, 2, 3, 4 }, floorsPassed.Distinct ());
		Floor office = gc.floors [4];
		Assert.Equal (new [] { office.DoingPivot, office.DoingPivot2, office.DoingPivot3 }.Select (d => d.transform.position),
			people.Take (3).Select (p => p.transform.position));
		// The office has three desks, so the fourth resident finds none.
		Assert.Null (people [3].Work);
		Example.Wait (10 / 3f);
		Assert.Equal ((0, gc.floors [0].DoingPivot.transform.position), (people [0].InFloor, people [0].transform.position));
	}

	[Fact]
	public void FollowOpensTheStudioAddress () {
		var output = new StringWriter ();
		Console.SetOut (output);
		Game ().INPUT_ProjectHighrise ();
		Assert.Contains ("http://www.studio.example/", output.ToString ());
	}
}
