using UnityEngine;

/// <summary>
/// On the player's child named Player: plays the hero's hurt and heal sounds once on its
/// AudioSource.
/// </summary>
public class PlayHeroSounds : MonoBehaviour {

	public AudioClip[] hurtSounds;
	public AudioClip healSound1;

	public void playHurtSoundOnceRandom(){
		transform.GetComponent<AudioSource> ().PlayOneShot (hurtSounds [Random.Range (0, hurtSounds.Length)]);
	}

	public void playHealSound1Once(){
		transform.GetComponent<AudioSource> ().PlayOneShot (healSound1);
	}
}
