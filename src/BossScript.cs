using UnityEngine;
using UnityEngine.UI;//Pour la slider

/// <summary>
/// Boss state machine driven by trigger zones and animation events; it can only take damage while
/// isStuck after running into a wall.
/// </summary>
public class BossScript : MonoBehaviour {
	public GameObject panelFinish;
	public float vitesseWalk=1;
	public float vitesseRun=5;
	public float tempEntreRun=5;
	public float tempEntreCac=5;
	public float tempStuck=10;
	public GameObject zoneCac;
	public GameObject zoneCourse;
	public GameObject zoneCacOverlay;
	public float life=500;
	public float degatCac=20;
	public float degatRun=50;
	public Slider sliderLifeBoss;
	//VAR
	public bool playerInZone;
	public bool playerInZoneWalk;
	public bool playerInZoneRun;
	public bool playerInZoneCac;
	public bool actionEnCours;
	public bool isStuck;
	public bool isRunning;
	public bool isCac;
	//private
	private GameObject _player;
	private Vector3 _lastPositionPLayerKnow;
	private Vector3 directionJoueur = new Vector3(0, 0, 0);
	private bool runLittlePoney;

	void Start(){
		_player=GameObject.FindGameObjectWithTag("Player");
		_lastPositionPLayerKnow=transform.position;

		//limit the maxValue of the slider
		if (sliderLifeBoss != null) {
			sliderLifeBoss.maxValue = life;
		}
	}

	public void finDuJeuVictoireLeBossEStMort(){
		panelFinish.SetActive (true);
	}

	void FixedUpdate () {
		// Skipped entirely while charging or stuck, so the boss does not turn or pick a new action
		// mid-charge.
		if(playerInZone && (!runLittlePoney && !isStuck)){//ne joue rien si il court après le joueur
			// The third argument is a raw layer mask value, not a layer index; only colliders on
			// the layers it selects can block or be hit.
			RaycastHit2D check =Physics2D.Linecast(transform.position, _player.transform.position, 9);
			if(check.collider!=null){//raycast pour verifier si le chemin est libre
				// si le rayon touche un mur il ne fait rien//si le rayon touche le joueur il fait les choix en fonction du schéma
				if(check.transform.gameObject.tag=="Player"){//point jonction entre la detection possible et la reagite
					// Only updated when the line reaches the player, so a wall between them keeps
					// the last seen position.
					_lastPositionPLayerKnow=_player.transform.position;//enregistre la position du joueur si la detection a fonctionné
					Vector3 dir = _player.transform.position - transform.position;
					dir.Normalize();
					float angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					// The 270 degree offset aligns the sprite's facing with the direction to the
					// player.
					transform.rotation = Quaternion.Euler (new Vector3 (0, 0, angle - 270));//le boss regarde le joueur
					//choix actions
					if(playerInZoneCac && (!actionEnCours && !isCac)){
						lancerCacAnimation();
					}else if(playerInZoneRun && (!actionEnCours && !isRunning)){
						lancerRunAnimation();
					}else if(playerInZoneWalk && !actionEnCours){
						lancerDeplacement(_lastPositionPLayerKnow);
					}
				}
			}
		}
			//gestion actions
		if(runLittlePoney){//courir
			runPoney();
		}
	}
		

	/// <summary>
	/// Starts the close attack; the cooldown timer runs from the start of the attack, not its end.
	/// </summary>
	public void lancerCacAnimation(){
		actionEnCours = true;
		isCac = true;
		Invoke ("timerCac",tempEntreCac);
		//attaque
		transform.GetComponent<Animator> ().SetInteger ("state", 2);
	}
	/// <summary>
	/// Toggles rather than sets, so animation events must call it an even number of times to leave
	/// the overlay hidden.
	/// </summary>
	public void changeCacOverlayState(){
		zoneCacOverlay.SetActive (!(zoneCacOverlay.activeInHierarchy));
	}
	public void lancerCacDegat(){
		zoneCac.GetComponent<CacAttackBoss> ().attack (degatCac);
	}
	/// <summary>
	/// Called from the animation's end; without it actionEnCours stays true and the boss never acts
	/// again.
	/// </summary>
	public void finAnimationCac(){
		actionEnCours = false;
		transform.GetComponent<Animator> ().SetInteger ("state", 0);
	}
	public void timerCac(){
		isCac = false;
	}

	/// <summary>
	/// Only plays the wind-up; the actual charge begins when the animation calls lancerLaCourseRun.
	/// </summary>
	public void lancerRunAnimation(){
		actionEnCours = true;
		isRunning = true;
		transform.GetComponent<Animator> ().SetInteger ("state", 3);
	}
	/// <summary>
	/// The direction is locked at this moment, so the charge goes in a straight line and does not
	/// follow the player. If the boss is exactly on the player, the magnitude is 0 and the
	/// direction becomes NaN.
	/// </summary>
	public void lancerLaCourseRun(){
		Vector3 deplacement = _player.transform.position - transform.position;
		directionJoueur = deplacement / deplacement.magnitude;
		runLittlePoney = true;
		zoneCourse.SetActive (true);
	}
	public void runPoney(){
		// Lerp toward a point one unit ahead moves fixedDeltaTime*vitesseRun units per step, e.g.
		// 0.02*5 = 0.1 units.
		transform.position = Vector2.Lerp (GetComponent<Transform> ().position, GetComponent<Transform> ().position + directionJoueur, Time.fixedDeltaTime * vitesseRun);
	}
	/// <summary>
	/// Called by RunAttackBoss on wall contact; this is the only way a charge ends and the boss
	/// becomes vulnerable.
	/// </summary>
	public void detectionWallDuringRun(){
		zoneCourse.SetActive (false);
		runLittlePoney = false;
		isStuck = true;
		transform.GetComponent<Animator> ().SetInteger ("state", 4);
		Invoke ("finishRun", tempStuck);
	}

	/// <summary>
	/// The charge cooldown only starts after the stun ends, so the next charge needs tempStuck +
	/// tempEntreRun seconds.
	/// </summary>
	public void finishRun(){
		isStuck = false;
		actionEnCours = false;
		transform.GetComponent<Animator> ().SetInteger ("state", 0);
		Invoke ("setRunningTemp",tempEntreRun);
	}
	public void setRunningTemp(){
		isRunning = false;
	}

	//le boss prend des dégats
	//le boss peut prendre des dégats uniquement s'il se prends un mur et s'il est pas en train de bouger
	//quand il prends ses dégats il est obligé de rester immobile
	public void addDegatEnemi(float degat){
		// Hits outside the stunned window are ignored entirely, and the slider is not updated.
		if (isStuck) {
			life -= degat;
			if (life <= 0) {
				lancerAnimationMort ();
			} else {
				transform.GetComponent<Animator> ().SetInteger ("state", 5);
			}
			//update slider from slider script
			if(sliderLifeBoss!=null){
				sliderLifeBoss.value = life;
			}
		}
	}
	/// <summary>
	/// Animation event after the hit reaction: it goes back to the stunned pose if still stuck, or
	/// to idle otherwise.
	/// </summary>
	public void checkeEndHit(){
		if (isStuck) {
			transform.GetComponent<Animator> ().SetInteger ("state", 4);
		} else {
			transform.GetComponent<Animator> ().SetInteger ("state", 0);
		}
	}
	public void lancerAnimationMort(){
		// Setting actionEnCours prevents any further action choice while the death animation
		// plays, and the stun's end no longer comes to undo it.
		actionEnCours=true;
		CancelInvoke ("finishRun");
		transform.GetComponent<Animator> ().SetInteger ("state", 6);
	}
	//partie avec les trigger qui gèrent les deplacements associés
	public void lancerDeplacement(Vector3 positionJoueur){
		// Lerp covers a fixed fraction of the remaining distance each step, so movement slows as
		// the boss nears the target.
		transform.position = Vector2.Lerp (GetComponent<Transform> ().position, positionJoueur, Time.fixedDeltaTime * vitesseWalk);
		transform.GetComponent<Animator> ().SetInteger ("state", 1);
	}
	/// <summary>
	/// Zone 0 is close range, 1 is charge range and 2 is walk range. Entering any of them marks the
	/// player as present.
	/// </summary>
	public void enterZone(int idZone){
		playerInZone = true;
		switch(idZone){
		case 0:
			playerInZoneCac = true;
			break;
		case 1:
			playerInZoneRun = true;
			break;
		case 2:
			playerInZoneWalk = true;
			break;
		default:
			break;
		}
	}
	public void exitZone(int idZone){
		switch(idZone){
		case 0:
			playerInZoneCac = false;
			break;
		case 1:
			playerInZoneRun = false;
			break;
		case 2:
			playerInZoneWalk = false;
			// Only leaving the walk zone clears playerInZone, so it is treated as the outermost
			// zone.
			playerInZone = false;
			transform.GetComponent<Animator> ().SetInteger ("state", 0);
			break;
		default:
			break;
		}
	}
}
