using UnityEngine;
using UnityEngine.UI;

public class Funds : MonoBehaviour {

	Text t;
	
	// Use this for initialization
	void Start () {
		t = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame, so it follows any change to Money.
		t.text = "$" + GameController.gc.Money;
	}
}
