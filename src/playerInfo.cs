/*
 * Keeps the player's health and shows it on a slider. Damage plays a hurt sound from the child
 * named Player and opens the game-over panel when health hits zero; healing plays a heal sound and
 * caps health at 100.
 */
using UnityEngine;
using UnityEngine.UI;//Pour la slider

public class playerInfo : MonoBehaviour {
	public float life = 100;
	public Slider healthSlider;
	public GameObject panelGameOver;
	// Use this for initialization
	void Start () {
		healthSlider.maxValue = life;
		healthSlider.value = life;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void addDegatPLayer(float degat){
		transform.FindChild ("Player").transform.GetComponent<PlayHeroSounds> ().playHurtSoundOnceRandom ();
		life -= degat;
		// Clamping gives exactly 0, so the equality check below catches a lethal hit: life 10 hit
		// for 20 becomes 0.
		if (life < 0) {
			life = 0;
		}
		healthSlider.value = life;
		if (life == 0) {
			panelGameOver.SetActive (true);
		}
	}
	public void addVie(float soin){
		transform.FindChild ("Player").transform.GetComponent<PlayHeroSounds> ().playHealSound1Once ();
		life += soin;
		if (life > 100) {
			life = 100;
		}
		healthSlider.value = life;
	}
}
