/*
 * Holds ten offer flags, ten matching GameObjects and OffAll. Start deactivates all ten objects,
 * and Update tests each flag in turn every frame. Every true flag deactivates all ten objects.
 * isBaseObj is deactivated whether isBase is true or false, so no path here sets any object
 * active.
 */
using UnityEngine;

public class RemoteController : MonoBehaviour  {

	/// <summary>
	/// isBase starts true, so by default Update deactivates all ten objects each frame.
	/// </summary>
	public bool isBase = true;
	/// <summary>
	/// Each flag pairs with the field of the same name plus "Obj" below; setting several at once
	/// repeats the same deactivation within one frame.
	/// </summary>
	public bool isEvent1;
	public bool isEvent2;
	public bool isEvent3;
	public bool isEvent4;
	public bool isEvent5;
	public bool isEvent6;
	public bool isSaleOff1;
	public bool isSaleOff2;
	public bool isSaleOff3;

	/// <summary>
	/// OffAll is checked last and, like every other flag, deactivates all ten objects.
	/// </summary>
	public bool OffAll;

	// Use this for initialization
	void Start () {
		// All ten object fields must be assigned in the Inspector, because Start and Update call
		// SetActive on them without a null check.
		isBaseObj.SetActive (false);
		isEvent1Obj.SetActive (false);
		isEvent2Obj.SetActive (false);
		isEvent3Obj.SetActive (false);
		isEvent4Obj.SetActive (false);
		isEvent5Obj.SetActive (false);
		isEvent6Obj.SetActive (false);
		isSaleOff1Obj.SetActive (false);
		isSaleOff2Obj.SetActive (false);
		isSaleOff3Obj.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {

		// With isBase false only isBaseObj is deactivated here, and the others are still
		// deactivated if any other flag is true.
		if (isBase == false) {
			isBaseObj.SetActive (false);
		}

		// Deactivating an already inactive object changes nothing, so repeating these calls every
		// frame just keeps all ten hidden.
		if (isBase == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		// The event branches below repeat the same ten calls, and their order does not matter
		// because each one only sets objects inactive.
		if (isEvent1 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		if (isEvent2 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		if (isEvent3 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		if (isEvent4 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		if (isEvent5 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		if (isEvent6 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}

		// The sale branches follow the same pattern as the event branches.
		if (isSaleOff1 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		if (isSaleOff2 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		if (isSaleOff3 == true) {
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
		// With every flag false, including isBase, only isBaseObj is deactivated in a frame.
		if(OffAll == true){
			isBaseObj.SetActive (false);
			isEvent1Obj.SetActive (false);
			isEvent2Obj.SetActive (false);
			isEvent3Obj.SetActive (false);
			isEvent4Obj.SetActive (false);
			isEvent5Obj.SetActive (false);
			isEvent6Obj.SetActive (false);
			isSaleOff1Obj.SetActive (false);
			isSaleOff2Obj.SetActive (false);
			isSaleOff3Obj.SetActive (false);
		}
	
	}


	/// <summary>
	/// The object references are declared after the methods, and the Inspector lists them in
	/// declaration order after the flags.
	/// </summary>
	public GameObject isBaseObj;
	public GameObject isEvent1Obj;
	public GameObject isEvent2Obj;
	public GameObject isEvent3Obj;
	public GameObject isEvent4Obj;
	public GameObject isEvent5Obj;
	public GameObject isEvent6Obj;
	public GameObject isSaleOff1Obj;
	public GameObject isSaleOff2Obj;
	public GameObject isSaleOff3Obj;
}
