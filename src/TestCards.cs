/*
 * Drives this object's Animator from the keyboard on key release: Y fires the Button trigger, and
 * I, O and P each flip a flag and send it to the Silver, Gold or Decor bool.
 */
using UnityEngine;

public class TestCards : MonoBehaviour
{

	Animator anim;
	/// <summary>
	/// These flags mirror the Animator bools so each press toggles them; they start false, so the
	/// first press sets the parameter true.
	/// </summary>
	bool silv = false;
	bool gold = false;
	bool decor = false;

	// Use this for initialization
	void Start () {

		anim = GetComponent<Animator> ();
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Y)) {

			anim.SetTrigger ("Button");

		}

		if (Input.GetKeyUp (KeyCode.I)) {

			silv = !silv;
			anim.SetBool ("Silver", silv);

		}

		if (Input.GetKeyUp (KeyCode.O)) {

			gold = !gold;
			anim.SetBool ("Gold", gold);

		}

		if (Input.GetKeyUp (KeyCode.P)) {

			decor = !decor;
			anim.SetBool ("Decor", decor);

		}

	}
}
