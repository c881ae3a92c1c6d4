using UnityEngine;

/// <summary>
/// Active only during a charge: it damages the player, or ends the charge on a wall.
/// </summary>
public class RunAttackBoss : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject!=null && other.gameObject.tag == "Player") {
			other.gameObject.transform.GetComponent<playerInfo> ().addDegatPLayer (transform.parent.transform.GetComponent<BossScript>().degatRun);
		}else if(other.gameObject!=null && other.gameObject.tag == "Wall"){
			//le boss s'est pris un mur alors il est coincé et on arrete tout
			transform.parent.transform.GetComponent<BossScript> ().detectionWallDuringRun ();
		}
	}
}
