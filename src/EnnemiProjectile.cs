/*
 * Damages the player it touches by degat, which the firing enemy sets, and destroys itself on
 * touching the player or a wall.
 */
using UnityEngine;

public class EnnemiProjectile : MonoBehaviour {

	public float degat;

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player") {
			other.transform.GetComponent<playerInfo> ().addDegatPLayer (degat);
			Destroy (gameObject);
		}
		else if (other.gameObject.tag == "Wall") {
			Destroy (gameObject);
		}
	}
}
