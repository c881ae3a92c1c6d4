using UnityEngine;

public class testDegatEnnemi : MonoBehaviour {

	public GameObject EnemisList;
	public float degatsCoup = 50;

	/// <summary>
	/// Debug helper: it hits every child of EnemisList for a fixed 50, ignoring degatsCoup.
	/// </summary>
	public void donnerDegatEnnemi(){
		foreach (Transform enemi in EnemisList.transform) {
			enemi.transform.GetComponent<EnnemiScript> ().addDegatEnemi (50);
		}
	}
	
}
