/*
 * When a collider tagged "hand" enters this trigger, logs "hand2" and sets the followCamera's
 * field of view to 35.
 */
using UnityEngine;

public class ArmTwoTrigger : MonoBehaviour {
	public Transform followCamera ;
	
	void Start () {
	
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("hand")) {
			print ("hand2") ;
			followCamera.camera.fieldOfView = 35 ;
		}
	}
	
	void Awake() {
		followCamera = GameObject.Find ("followCamera").transform ;
	}
}
