/*
 * Reloads the "EfficientBody" scene once five seconds have passed since Start.
 */
using UnityEngine;

public class blackScript : MonoBehaviour {
	public float restart ;
	
	void Start () {
		restart = Time.time + 5 ;
	}
	void Update () {
		if ( Time.time > restart ) {
			Application.LoadLevel ("EfficientBody");
		}
	}
}
