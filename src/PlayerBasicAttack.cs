/*
 * Keeps a list of the objects inside the player's attack trigger. attack damages each listed
 * regular enemy and the boss; the boss only loses life while it is stunned.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerBasicAttack : MonoBehaviour {

	private List<GameObject> _listGameObjectPresent = new List<GameObject>();
	void OnTriggerEnter2D(Collider2D other){
		_listGameObjectPresent.Add (other.gameObject);
	}

	void OnTriggerExit2D(Collider2D other){
		if (_listGameObjectPresent.Contains (other.gameObject)) {
			_listGameObjectPresent.Remove (other.gameObject);
		}
	}

	public void attack(float degat){
		foreach (GameObject obj in _listGameObjectPresent) {
			// A destroyed object can stay in the list and then compares equal to null, so it is
			// skipped.
			if (obj != null && obj.tag == "EnemiBasic") {
				obj.transform.GetComponent<EnnemiScript> ().addDegatEnemi (degat);
			} else if (obj != null && obj.tag == "Boss") {
				obj.transform.GetComponent<BossScript> ().addDegatEnemi (degat);
			}
		}
	}


}
