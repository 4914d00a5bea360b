/*
 * Drifts the object 0.01 units backward along its local z axis every physics step.
 */
using UnityEngine;

public class destory_bullet : MonoBehaviour {

	void FixedUpdate () {
		transform.Translate(0, 0, -0.01f);
		}
}
