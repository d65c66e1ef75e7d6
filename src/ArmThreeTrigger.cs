/*
 * When a collider tagged "hand" enters this trigger, logs "hand3" and sets the followCamera's
 * field of view to 100.
 */
using UnityEngine;

public class ArmThreeTrigger : MonoBehaviour {
	public Transform followCamera ;
	
	void Start () {
	
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("hand")) {
			print ("hand3") ;
			followCamera.camera.fieldOfView = 100 ;
		}
	}
	
	void Awake() {
		followCamera = GameObject.Find ("followCamera").transform ;
	}
}
