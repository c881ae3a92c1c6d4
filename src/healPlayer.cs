/*
 * Heals the player who touches it by soin and then destroys itself.
 */
using UnityEngine;

public class healPlayer : MonoBehaviour {

	public int soin=1;

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			other.gameObject.transform.GetComponent<playerInfo> ().addVie (soin);
			Destroy (gameObject);
		}
	}
}
