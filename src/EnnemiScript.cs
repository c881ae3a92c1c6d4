/*
 * Drives one regular enemy. Its trigger children report which of three zones the player is in. On
 * each physics step, unless it is stunned by a hit, it draws a line to the player; if the player
 * is seen, it faces them and melees, fires or walks, by zone priority. After losing sight, or once
 * the player leaves zone 2, it walks to the last seen position and gives up there. Animator state
 * is 0 for melee, 1 for fire, 2 for walk, 3 when a chase or a hit ends, 4 for death and 5 for a
 * hit.
 */
using UnityEngine;

public class EnnemiScript : MonoBehaviour {

	public int idLocation;
	public int idProjectile;
	public float life=100;
	public float degatCac=1;
	public float degatFire=1;
	public float vitesseProjectile=1;
	public float vitesse=1;
	/// <summary>
	/// While this is true FixedUpdate does nothing. A hit that doesn't kill sets it and finIsHit
	/// clears it.
	/// </summary>
	public bool isHit;
	private GameObject _player;
	private bool playerInZone0;
	private bool playerInZone1;
	private bool playerInZone2;
	/// <summary>
	/// Any zone entry sets this, but only leaving zone 2 clears it, because zone 2 bounds the whole
	/// tracking area.
	/// </summary>
	private bool playerInZone;
	/// <summary>
	/// Set when the player leaves zone 2, so the enemy heads to the last known position even with
	/// no player in range.
	/// </summary>
	private bool _goLastView;
	/// <summary>
	/// Set once the player has been seen, so a blocked line afterwards starts a search instead of
	/// doing nothing.
	/// </summary>
	private bool _ViewPlayerOnce;
	private Vector3 _lastPositionPLayerKnow;
	public bool onlyCac;
	/// <summary>
	/// Every change to this goes through sendModeAlerte, so the manager's alert count gains and
	/// loses this enemy exactly once.
	/// </summary>
	public bool alerteMode;

	void Start(){
		_lastPositionPLayerKnow = transform.position;
		_player = GameObject.FindGameObjectWithTag ("Player");
	}

	void FixedUpdate () {
		if (!isHit) {
			if (playerInZone) {
				// The first collider the line meets decides the result: the player means a clear
				// line, anything else means the view is blocked.
				RaycastHit2D check =Physics2D.Linecast(transform.position, _player.transform.position , 9);
				if (check.collider != null) {
					if (check.transform.gameObject.tag == "Player") {
						// Only the first sighting raises the alert, so seeing the player on later
						// steps doesn't add to the manager's count again.
						if (!alerteMode) {
							alerteMode = true;
							sendModeAlerte ();
						}
						_lastPositionPLayerKnow = _player.transform.position;
						_ViewPlayerOnce = true;
						Vector3 dir = _player.transform.position - transform.position;
						dir.Normalize ();
						float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
						// Atan2 gives 0 degrees for a player straight right and 90 for straight
						// up; subtracting 270 turns that into the z rotation used for the sprite.
						transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle - 270));
						// Zone 0 wins over zone 1, and zone 1 over zone 2. An enemy with onlyCac
						// skips firing and, in zone 1, walks instead if zone 2 also holds the
						// player.
						if (playerInZone0) {
							lancerCac ();
						} else if (playerInZone1 && !onlyCac) {
							lancerFire ();
						} else if (playerInZone2) {
							lancerDeplacement (_lastPositionPLayerKnow);
						}
					} else if (_ViewPlayerOnce) {
						lancerRecherche ();
					}
				}
			} else if (_goLastView) {
				lancerRecherche ();
			}
		}
	}
	public void sendModeAlerte(){
		GameObject.Find ("World").transform.GetComponent<EnnemisManager> ().setAlerteMode (alerteMode);
	}
	public void finIsHit(){
		isHit = false;
		transform.GetComponent<Animator> ().SetInteger ("state", 3);
	}

	/// <summary>
	/// For example, life 100 hit for 50 drops to 50 and plays the hit state; a second 50 brings it
	/// to 0 and starts death.
	/// </summary>
	public void addDegatEnemi(float degat){
		// already dying: further hits do not run the death again
		if (life <= 0) {
			return;
		}
		life -= degat;
		if (life <= 0) {
			lancerAnimationMort ();
		} else {
			isHit = true;
			transform.GetComponent<Animator> ().SetInteger ("state", 5);
		}
	}
	/// <summary>
	/// Clears the zone and search flags so FixedUpdate stops acting, and gives back its alert if it
	/// holds one.
	/// </summary>
	public void lancerAnimationMort(){
		playerInZone0 = false;
		playerInZone1 = false;
		playerInZone2 = false;
		playerInZone = false;
		_goLastView = false;
		_ViewPlayerOnce = false;
		if (alerteMode) {
			alerteMode = false;
			sendModeAlerte ();
		}
		creeTacheSang ();
		transform.GetComponent<Animator> ().SetInteger ("state", 4);

	}

	public void creeTacheSang(){
		Instantiate(Resources.Load ("Ennemis/Blood"), transform.position, Quaternion.identity);
		creeHealBottle ();
	}

	public void creeHealBottle(){
		int random = Random.Range(1, 100);
		if (random > 0) {
			Instantiate(Resources.Load ("Ennemis/HealBottle"), transform.position, Quaternion.identity);
		}
	}



	/// <summary>
	/// The manager is told before the object is destroyed, so counts, respawn and boss unlocking
	/// happen first.
	/// </summary>
	public void destroyEnnemi(){
		GameObject.Find ("World").transform.GetComponent<EnnemisManager> ().killAnEnemi (idLocation);
		Destroy (gameObject);
	}
	public void lancerRecherche(){
		lancerDeplacement (_lastPositionPLayerKnow);
		// Counts as arrived within 0.2 on both axes; with a last position of (5, 3), standing at
		// (5.1, 2.9) ends the search.
		if (transform.position.x < _lastPositionPLayerKnow.x + 0.2f) {
			if (transform.position.x > _lastPositionPLayerKnow.x - 0.2f) {
				if (transform.position.y < _lastPositionPLayerKnow.y + 0.2f) {
					if (transform.position.y > _lastPositionPLayerKnow.y - 0.2f) {
						_goLastView = false;
						_ViewPlayerOnce = false;
						if (alerteMode) {
							alerteMode = false;
							sendModeAlerte ();
						}
						transform.GetComponent<Animator> ().SetInteger ("state", 3);
					}
				}
			}
		}
	}
	/// <summary>
	/// Moves a fraction fixedDeltaTime × vitesse of the remaining gap each step. With a 0.02 s step
	/// and vitesse 1 that is 2% per step, so the enemy slows as it closes in.
	/// </summary>
	public void lancerDeplacement(Vector3 positionKnow){
		transform.position = Vector2.Lerp (GetComponent<Transform> ().position, positionKnow, Time.fixedDeltaTime * vitesse);
		transform.GetComponent<Animator> ().SetInteger ("state", 2);
	}
	public void lancerFire(){
		transform.GetComponent<Animator> ().SetInteger ("state", 1);
	}

	public void lancerProjectile(){
		string lienRessource = "Ennemis/Egypte/ScorpionProjectile";
		switch(idProjectile){
		case 0:
			lienRessource = "Ennemis/Egypte/ScorpionProjectile";
			break;
		default:
			lienRessource = "Ennemis/Egypte/ScorpionProjectile";
			break;

		}

		GameObject projectile=Instantiate (Resources.Load (lienRessource), transform.position, Quaternion.identity) as GameObject;
		// The push is the raw offset to the player, so a farther player gets a stronger push. Mass
		// is set to vitesseProjectile, so a larger value moves the projectile less for the same
		// push.
		Vector2 target = new Vector2 (_player.transform.position.x-transform.position.x, _player.transform.position.y - transform.position.y);
		projectile.GetComponent<EnnemiProjectile> ().degat = degatFire;
		projectile.GetComponent<Transform>().GetComponent<Rigidbody2D>().mass = vitesseProjectile;
		projectile.GetComponent<Transform>().GetComponent<Rigidbody2D>().AddForce(target);
	}

	public void lancerCac(){
		transform.GetComponent<Animator> ().SetInteger ("state", 0);
	}

	public void lancerDegatsCac(){
		_player.transform.GetComponent<playerInfo> ().addDegatPLayer (degatCac);
	}

	public void enterZone(int idZone){
		playerInZone = true;
		switch(idZone){
		case 0:
			playerInZone0 = true;
			break;
		case 1:
			playerInZone1 = true;
			break;
		case 2:
			playerInZone2 = true;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Only leaving zone 2 ends tracking and starts the search; leaving zones 0 or 1 just drops
	/// that action.
	/// </summary>
	public void exitZone(int idZone){
		switch(idZone){
		case 0:
			playerInZone0 = false;
			break;
		case 1:
			playerInZone1 = false;
			break;
		case 2:
			playerInZone2 = false;
			playerInZone = false;
			_goLastView = true;
			transform.GetComponent<Animator> ().SetInteger ("state", 3);
			break;
		default:
			break;
		}
	}
}
