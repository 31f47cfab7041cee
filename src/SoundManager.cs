using UnityEngine;

/// <summary>
/// On the object tagged "Sound". PlaySound puts clip n on the AudioSource and plays it, replacing
/// what played before. Nothing plays while sound is muted (Constant.GetSoundStatus() true).
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip[] Sounds;

	public void PlaySound(int n)
	{
		if (Constant.GetSoundStatus ())
			return;
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = Sounds [n];
		source.Play ();
	}
}
