using UnityEngine;
using UnityEngine.UI;

public class TimeClock : MonoBehaviour {

	Text t;
	
	// Use this for initialization
	void Start () {
		t = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Hours come from the whole part and minutes from the fraction. For example, 13.75 shows
		// "13:45".
		t.text = Mathf.FloorToInt (GameController.gc.CurrentTime) + ":" + 
			Mathf.FloorToInt ((GameController.gc.CurrentTime%1f)*60f).ToString ().PadLeft (2, '0');
	}
}
