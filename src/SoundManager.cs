using UnityEngine;

/// <summary>
/// On the main camera: holds the music clips, music id 1 first, and plays one on the camera's
/// AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip[] musics;

	public void changeMusic(int idMusic){
		AudioSource source = transform.GetComponent<AudioSource> ();
		source.clip = musics [idMusic - 1];
		source.Play ();
	}
}
