/*
 * Keeps a list of the objects inside the boss's melee trigger. When attack runs, each listed
 * object tagged Player is damaged by the parent BossScript's degatCac.
 */
using UnityEngine;
using System.Collections.Generic;

public class CacAttackBoss : MonoBehaviour {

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
			if (obj != null && obj.tag == "Player") {
				obj.transform.GetComponent<playerInfo> ().addDegatPLayer (transform.parent.transform.GetComponent<BossScript>().degatCac);
			}
		}
	}
}
