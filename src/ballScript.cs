/*
 * Reacts to trigger contacts. A collider tagged hand or bodyPart plays a sound on the behind
 * object at a random pitch. It also writes a future time into the mainInstantiateScript static
 * field for whichever body part it matched. It then spawns the bloods object and destroys this
 * object. Touching the behind object instead turns it grey and thins its outline. Awake finds
 * every referenced object by name.
 */
using UnityEngine;

public class ballScript : MonoBehaviour {
	/// <summary>
	/// Not looked up in Awake, so it must be assigned in the Inspector before any hit.
	/// </summary>
	public Transform bloods ;
	public Transform behind ;
	public Transform Head ;
	public Transform LeftElbow ;
	public Transform LeftFoot ;
	public Transform LeftHand ;
	public Transform LeftHip ;
	public Transform LeftKnee ;
	public Transform LeftShoulder ;
	public Transform RightElbow ;
	public Transform RightFoot ;
	public Transform RightHand ;
	public Transform RightHip ;
	public Transform RightKnee ;
	public Transform RightShoulder ;
	public Transform Torso ;
	public Transform Waist ;
	
	
	void Start () {
		// Starts with a wide _Outline shader value; contact with behind later narrows it to 0.002.
		renderer.material.SetFloat("_Outline", 0.01f);
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		if ( other.CompareTag("hand")  || other.CompareTag("bodyPart") ) {
			print ("hit!") ;
				// Pitch falls between 0.5 and 1.5, so repeated hits sound different.
				behind.audio.pitch = Random.value + 0.5f;
				behind.audio.Play ();
				// Lies 30 to 35 seconds ahead; e.g. Random.value 0.4 gives Time.time + 32.
				float remain = Time.time + Random.value * 5 + 30 ;
				// Matching is by GameObject identity, not tag. A tagged collider that matches none
				// of these fifteen still gets sound, blood and destruction.
				if ( other.gameObject == Head.gameObject ) {
					mainInstantiateScript.headT = remain ;
				} else if ( other.gameObject == LeftElbow.gameObject ) {
					mainInstantiateScript.leftElbowT = remain ;
				} else if ( other.gameObject == LeftFoot.gameObject ) {
					mainInstantiateScript.leftFootT = remain ;
				} else if ( other.gameObject == LeftHand.gameObject ) {
					mainInstantiateScript.leftHandT = remain ;
				} else if ( other.gameObject == LeftHip.gameObject ) {
					mainInstantiateScript.leftHipT = remain ;
				} else if ( other.gameObject == LeftKnee.gameObject ) {
					mainInstantiateScript.leftKneeT = remain ;
				} else if ( other.gameObject == LeftShoulder.gameObject ) {
					mainInstantiateScript.leftShoulderT = remain ;
				} else if ( other.gameObject == RightElbow.gameObject ) {
					mainInstantiateScript.rightElbowT = remain ;
				} else if ( other.gameObject == RightFoot.gameObject ) {
					mainInstantiateScript.rightFootT = remain ;
				} else if ( other.gameObject == RightHand.gameObject ) {
					mainInstantiateScript.rightHandT = remain ;
				} else if ( other.gameObject == RightHip.gameObject ) {
					mainInstantiateScript.rightHipT = remain ;
				} else if ( other.gameObject == RightKnee.gameObject ) {
					mainInstantiateScript.rightKneeT = remain ;
				} else if ( other.gameObject == RightShoulder.gameObject ) {
					mainInstantiateScript.rightShoulderT = remain ;
				} else if ( other.gameObject == Torso.gameObject ) {
					mainInstantiateScript.torsoT = remain ;
				} else if ( other.gameObject == Waist.gameObject ) {
					mainInstantiateScript.waistT = remain ;
				}
				// Spawned at this object's own position and rotation before it is removed.
				Instantiate( bloods, transform.position, transform.rotation );
				
				Destroy(gameObject);
				
		} else if ( other.gameObject == behind.gameObject ) {
			// Semi-transparent grey; this branch leaves the object alive.
			renderer.material.color = new Color( 0.6f, 0.6f, 0.6f, 0.5f );
			renderer.material.SetFloat("_Outline", 0.002f );
		}
	}
	
	void Awake () {
		// Awake runs before Start and any trigger callback, so these references are ready in time.
		// Each named object must exist in the scene, or .transform fails.
		behind = GameObject.Find ("behind").transform ;
		
		Head = GameObject.Find ("Head").transform ;
		LeftElbow = GameObject.Find ("LeftElbow").transform ;
		LeftFoot = GameObject.Find ("LeftFoot").transform ;
		LeftHand = GameObject.Find ("LeftHand").transform ;
		LeftHip = GameObject.Find ("LeftHip").transform ;
		LeftKnee = GameObject.Find ("LeftKnee").transform ;
		LeftShoulder = GameObject.Find ("LeftShoulder").transform ;
		RightElbow = GameObject.Find ("RightElbow").transform ;
		RightFoot = GameObject.Find ("RightFoot").transform ;
		RightHand = GameObject.Find ("RightHand").transform ;
		RightHip = GameObject.Find ("RightHip").transform ;
		RightKnee = GameObject.Find ("RightKnee").transform ;
		RightShoulder = GameObject.Find ("RightShoulder").transform ;
		Torso = GameObject.Find ("Torso").transform ;
		Waist = GameObject.Find ("Waist").transform ;
	}
}
