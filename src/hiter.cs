/*
 * Plays one clip picked at random from hit_snd when the object starts.
 */
using UnityEngine;

public class hiter : MonoBehaviour {
	
	public AudioClip[] hit_snd;
	int rnd;
	
	void Start () {
rnd= Random.Range(0,hit_snd.Length);
audio.clip = hit_snd[rnd];
 audio.Play ();
	}
}
