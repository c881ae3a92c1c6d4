/*
 * Passes the player entering or leaving this trigger on to the parent's BossScript, along with the
 * zone id set on this trigger.
 */
using UnityEngine;

public class BossTrigger : MonoBehaviour {

	public int idZone;

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			transform.gameObject.transform.parent.transform.GetComponent<BossScript> ().enterZone (idZone);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			transform.gameObject.transform.parent.transform.GetComponent<BossScript> ().exitZone (idZone);
		}
	}
}
