/*
 * Moves a projectile 0.2 units forward each physics step. A short raycast hit, a collision or a
 * two-second timer removes it and spawns an xbomb copy that lasts two seconds.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
	float speed;
	public GameObject xbomb;
	
	void Start(){
	    Invoke("destme", 2.0f);	
        Invoke("destme2", 0.2f);
		}
		
	void FixedUpdate () {
		
		speed=Mathf.Lerp(0.0f, 2.0f, 0.1f);
		transform.Translate(0, 0, 0.2f);
		RaycastHit hit;
		Vector3 forward = transform.TransformDirection(0,0,1.1f);
    	if ((Physics.Raycast(transform.position, forward, out hit, 0.5f))) {
		audio.Play();
			destme();
		}
			

	}
	void destme(){
		// Destroy takes effect after this update, so the transform read below is still valid.
		Destroy(gameObject);
		var xb = Instantiate(xbomb,transform.position,transform.rotation);
		xb.name="xbomb";
		Destroy(xb, 2.0f);
		}
		
	void destme2(){
		transform.parent = null;
		}
	void OnCollisionEnter(Collision other) {
		if (!audio.isPlaying) {
			audio.Play();
			destme();
	}
	}
}
