/*
 * On any trigger entry, plays one of four footstep sources found by name, each with a fresh random
 * pitch.
 */
using UnityEngine;

public class footstepHolder : MonoBehaviour {
	public Transform step1 ;
	public Transform step2 ;
	public Transform step3 ;
	public Transform step4 ;
	
	void Start () {
	
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		// Pitch ranges from 0.75 to 1.25; all four are re-pitched though only one plays.
		step1.audio.pitch = 1.25f - Random.value * 0.5f ;
		step2.audio.pitch = 1.25f - Random.value * 0.5f ;
		step3.audio.pitch = 1.25f - Random.value * 0.5f ;
		step4.audio.pitch = 1.25f - Random.value * 0.5f ;
		// t spans 0 to 4, e.g. 2.7 selects step3, so each source gets roughly a quarter of
		// entries.
		float t = Random.value * 4 ;
		if ( t < 1 ) {
			step1.audio.Play () ;
		} else if ( t < 2 ) {
			step2.audio.Play () ;
		} else if ( t < 3 ) {
			step3.audio.Play () ;
		} else if ( t < 4 ) {
			step4.audio.Play () ;
		}
	}
	
	void Awake() {
		step1 = GameObject.Find ("step1").transform ;
		step2 = GameObject.Find ("step2").transform ;
		step3 = GameObject.Find ("step3").transform ;
		step4 = GameObject.Find ("step4").transform ;
	}
}
