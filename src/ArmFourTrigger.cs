/*
 * When a collider tagged "hand" enters this trigger, logs "hand4" and sets the followCamera's
 * field of view to 160.
 */
using UnityEngine;

public class ArmFourTrigger : MonoBehaviour {
	public Transform followCamera ;
	
	void Start () {
	
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("hand")) {
			print ("hand4") ;
			followCamera.camera.fieldOfView = 160 ;
		}
	}
	
	void Awake() {
		followCamera = GameObject.Find ("followCamera").transform ;
	}
}
