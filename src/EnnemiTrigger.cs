/*
 * Passes the player entering or leaving this trigger on to the parent's EnnemiScript, along with
 * the zone id set on this trigger.
 */
using UnityEngine;

public class EnnemiTrigger : MonoBehaviour {

	public int idZone;

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			transform.gameObject.transform.parent.transform.GetComponent<EnnemiScript> ().enterZone (idZone);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			transform.gameObject.transform.parent.transform.GetComponent<EnnemiScript> ().exitZone (idZone);
		}
	}

}
