/*
 * When a collider tagged "hand" enters this trigger, logs "hand1" and sets the followCamera's
 * field of view to 10.
 */
using UnityEngine;

public class ArmOneTrigger : MonoBehaviour {
	public Transform followCamera ;
	
	void Start () {
	
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("hand")) {
			print ("hand1") ;
			followCamera.camera.fieldOfView = 10 ;
		}
	}
	
	void Awake() {
		followCamera = GameObject.Find ("followCamera").transform ;
	}
}
