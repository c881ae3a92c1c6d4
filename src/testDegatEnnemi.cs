using UnityEngine;

public class testDegatEnnemi : MonoBehaviour {

	public GameObject EnemisList;
	public float degatsCoup = 50;

	/// <summary>
	/// Debug helper: it hits every child of EnemisList for degatsCoup.
	/// </summary>
	public void donnerDegatEnnemi(){
		foreach (Transform enemi in EnemisList.transform) {
			enemi.transform.GetComponent<EnnemiScript> ().addDegatEnemi (degatsCoup);
		}
	}
	
}
