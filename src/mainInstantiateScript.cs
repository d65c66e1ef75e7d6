/*
 * Runs a timed round in which fifteen body parts, found by name, each get a timer 60 to 70 seconds
 * out. When a timer expires, that part is pushed to x = 5000 and the counter PL drops by one.
 * Meanwhile Update spawns a copy of enemies every few seconds, with a push along negative z that
 * grows as slower falls from 3 to 1. Start calls Main first so the Transform fields are filled
 * before Update reads them. Once PL reaches zero, the script waits five seconds and loads the
 * scene "black".
 */
using UnityEngine;

[System.Serializable]
public class mainInstantiateScript : MonoBehaviour {
	/// <summary>
	/// Per-part expiry times in Time.time seconds. They are static, so every instance of this
	/// script shares them. A value of 0 marks a part whose loss has already been counted.
	/// </summary>
	[System.NonSerialized]
	public static float headT;
	[System.NonSerialized]
	public static float leftElbowT;
	[System.NonSerialized]
	public static float leftFootT;
	[System.NonSerialized]
	public static float leftHandT;
	[System.NonSerialized]
	public static float leftHipT;
	[System.NonSerialized]
	public static float leftKneeT;
	[System.NonSerialized]
	public static float leftShoulderT;
	[System.NonSerialized]
	public static float rightElbowT;
	[System.NonSerialized]
	public static float rightFootT;
	[System.NonSerialized]
	public static float rightHandT;
	[System.NonSerialized]
	public static float rightHipT;
	[System.NonSerialized]
	public static float rightKneeT;
	[System.NonSerialized]
	public static float rightShoulderT;
	[System.NonSerialized]
	public static float torsoT;
	[System.NonSerialized]
	public static float waistT;
	/// <summary>
	/// Parts remaining, one per timer, so all fifteen parts are lost before the end sequence
	/// starts.
	/// </summary>
	public int PL = 15;
	/// <summary>
	/// End state: 0 while playing, 1 during the five-second wait after PL reaches zero, and 2 once
	/// the "black" load has been requested, which stops both end branches from firing again.
	/// </summary>
	public int ending;
	public float endTimer;
	public Transform Head;
	public Transform LeftElbow;
	public Transform LeftFoot;
	public Transform LeftHand;
	public Transform LeftHip;
	public Transform LeftKnee;
	public Transform LeftShoulder;
	public Transform RightElbow;
	public Transform RightFoot;
	public Transform RightHand;
	public Transform RightHip;
	public Transform RightKnee;
	public Transform RightShoulder;
	public Transform Torso;
	public Transform Waist;
	public Transform instantiator;
	public Transform enemies;
	/// <summary>
	/// Time of the next spawn, held in whole seconds because the sum is cast to int.
	/// </summary>
	public int nextEmit;
	/// <summary>
	/// Divisor on the spawned force, so a larger value gives weaker pushes.
	/// </summary>
	public float slower = 3f;
	public void Start () {
		Main ();
		// Random.value is 0 to 1, so each part expires 60 to 70 seconds after Start; for example,
		// a draw of 0.25 at time 2 gives 64.5.
		headT = Time.time + Random.value * 10 +60f;
		leftElbowT = Time.time + Random.value * 10 +60f;
		leftFootT = Time.time + Random.value * 10 +60f;
		leftHandT = Time.time + Random.value * 10 +60f;
		leftHipT = Time.time + Random.value * 10 +60f;
		leftKneeT = Time.time + Random.value * 10 +60f;
		leftShoulderT = Time.time + Random.value * 10 +60f;
		rightElbowT = Time.time + Random.value * 10 +60f;
		rightFootT = Time.time + Random.value * 10 +60f;
		rightHandT = Time.time + Random.value * 10 +60f;
		rightHipT = Time.time + Random.value * 10 +60f;
		rightKneeT = Time.time + Random.value * 10 +60f;
		rightShoulderT = Time.time + Random.value * 10 +60f;
		torsoT = Time.time + Random.value * 10 +60f;
		waistT = Time.time + Random.value * 10 +60f;
		// These resets run after the field initializers and any Inspector values, so they win.
		PL = 15;
		ending = 0;
		endTimer = 0;
		nextEmit = 0;
		slower = 3f;
	}

	public void Update () {
		if (Input.GetKey("escape")) 
			Application.Quit();
		// Falls by 1 per 100 seconds of play, so from 3 it reaches its floor of 1 after about 200
		// seconds.
		slower -= Time.deltaTime/100;
		if(slower < 1)
		{
			slower = 1;
		}
		// The ending == 0 test sets endTimer only once, instead of pushing it back on every frame
		// while PL stays at zero.
		if(PL <= 0 && ending == 0)
		{
			ending = 1;
			endTimer = Time.time + 5f;
		}
		else if(ending == 1 && Time.time > endTimer)
		{
			// Moving to 2 keeps LoadLevel from being called again on later frames before the scene
			// changes.
			ending = 2;
			Application.LoadLevel("black"); 
		}
		if(Time.time > nextEmit){
			// The next spawn is 0 to 5 seconds out, truncated to a whole second; at 12.7 s a draw
			// of 0.9 gives 17.2, stored as 17.
			nextEmit = (int)(Time.time + Random.value*5);
			// Spawn point: x in -1..1 and y in 1..3, at a fixed z.
			instantiator.transform.position = new Vector3(Random.value*2 -1,Random.value*2+1,3.889339f);
			Transform enemiesMade = (Transform)Instantiate(enemies, instantiator.transform.position, instantiator.transform.rotation);
			// The push has size up to 1/slower, so at most 1/3 early on and up to 1 once slower
			// bottoms out. This line reads the spawned object's ConstantForce component, so the
			// enemies object must carry one.
			enemiesMade.constantForce.force = new Vector3(0,0,-(Random.value/slower));
		}
		// Once past its time, the part is moved to x = 5000 on every frame, because a zeroed timer
		// stays below Time.time; only the first pass counts the loss.
		if(Time.time > headT){
			var pushAwayT = 5000;
			var position = Head.transform.position;

			position.x = pushAwayT;
			Head.transform.position = position;
		// Zeroing the timer makes this inner test false from then on, so PL drops exactly once per
		// part.
		if(headT > 0){
			PL--;
			headT = 0;}
		}
		// The same pattern repeats for each remaining part, each with its own static timer and
		// Transform field.
		if(Time.time > leftElbowT){
			var pushAwayT = 5000;
			var position = LeftElbow.transform.position;
			position.x = pushAwayT;
			LeftElbow.transform.position = position;
		if(leftElbowT > 0){
			PL--;
			leftElbowT = 0;}
		}
			if(Time.time > leftFootT){
			var pushAwayT = 5000;
			var position = LeftFoot.transform.position;
			position.x = pushAwayT;
			LeftFoot.transform.position = position;
		if(leftFootT > 0){
			PL--;
			leftFootT = 0;}
		}
			if(Time.time > leftHandT){
			var pushAwayT = 5000;
			var position = LeftHand.transform.position;
			position.x = pushAwayT;
			LeftHand.transform.position = position;
		if(leftHandT > 0){
			PL--;
			leftHandT = 0;}
		}
			if(Time.time > leftHipT){
			var pushAwayT = 5000;
			var position = LeftHip.transform.position;
			position.x = pushAwayT;
			LeftHip.transform.position = position;
		if(leftHipT > 0){
			PL--;
			leftHipT = 0;}
		}
			if(Time.time > leftKneeT){
			var pushAwayT = 5000;
			var position = LeftKnee.transform.position;
			position.x = pushAwayT;
			LeftKnee.transform.position = position;
		if(leftKneeT > 0){
			PL--;
			leftKneeT = 0;}
		}
			if(Time.time > leftShoulderT){
			var pushAwayT = 5000;
			var position = LeftShoulder.transform.position;
			position.x = pushAwayT;
			LeftShoulder.transform.position = position;
		if(leftShoulderT > 0){
			PL--;
			leftShoulderT = 0;}
		}
			if(Time.time > rightElbowT){
			var pushAwayT = 5000;
			var position = RightElbow.transform.position;
			position.x = pushAwayT;
			RightElbow.transform.position = position;
		if(rightElbowT > 0){
			PL--;
			rightElbowT = 0;}
		}
			if(Time.time > rightFootT){
			var pushAwayT = 5000;
			var position = RightFoot.transform.position;
			position.x = pushAwayT;
			RightFoot.transform.position = position;
		if(rightFootT > 0){
			PL--;
			rightFootT = 0;}
		}
			if(Time.time > rightHandT){
			var pushAwayT = 5000;
			var position = RightHand.transform.position;
			position.x = pushAwayT;
			RightHand.transform.position = position;
		if(rightHandT > 0){
			PL--;
			rightHandT = 0;}
		}
			if(Time.time > rightHipT){
			var pushAwayT = 5000;
			var position = RightHip.transform.position;
			position.x = pushAwayT;
			RightHip.transform.position = position;
		if(rightHipT > 0){
			PL--;
			rightHipT = 0;}
		}
			if(Time.time > rightKneeT){
			var pushAwayT = 5000;
			var position = RightKnee.transform.position;
			position.x = pushAwayT;
			RightKnee.transform.position = position;
		if(rightKneeT > 0){
			PL--;
			rightKneeT = 0;}
		}
			if(Time.time > rightShoulderT){
			var pushAwayT = 5000;
			var position = RightShoulder.transform.position;
			position.x = pushAwayT;
			RightShoulder.transform.position = position;
		if(rightShoulderT > 0){
			PL--;
			rightShoulderT = 0;}
		}
			if(Time.time > torsoT){
			var pushAwayT = 5000;
			var position = Torso.transform.position;
			position.x = pushAwayT;
			Torso.transform.position = position;
		if(torsoT > 0){
			PL--;
			torsoT = 0;}
		}
			if(Time.time > waistT){
			var pushAwayT = 5000;
			var position = Waist.transform.position;
			position.x = pushAwayT;
			Waist.transform.position = position;
		if(waistT > 0){
			PL--;
			waistT = 0;}
		}


	}

	public void Main () {
		// This is not a Unity message; Start calls it first. Every name must exist in the scene, or
		// .transform throws.
		Screen.showCursor = false;
		// Each lookup overwrites a public Transform field by scene name. enemies is not looked up
		// here, so it keeps its serialized value.
		Head = GameObject.Find("Head").transform; 
		LeftElbow = GameObject.Find("LeftElbow").transform; 
		LeftFoot = GameObject.Find("LeftFoot").transform; 
		LeftHand = GameObject.Find("LeftHand").transform; 
		LeftHip = GameObject.Find("LeftHip").transform; 
		LeftKnee = GameObject.Find("LeftKnee").transform; 
		LeftShoulder = GameObject.Find("LeftShoulder").transform; 
		RightElbow = GameObject.Find("RightElbow").transform; 
		RightFoot = GameObject.Find("RightFoot").transform; 
		RightHand = GameObject.Find("RightHand").transform; 
		RightHip = GameObject.Find("RightHip").transform; 
		RightKnee = GameObject.Find("RightKnee").transform; 
		RightShoulder = GameObject.Find("RightShoulder").transform; 
		Torso = GameObject.Find("Torso").transform; 
		Waist = GameObject.Find("Waist").transform; 
		// The instantiator is only repositioned and then used as the spawn origin in Update.
		instantiator = GameObject.Find("instantiator").transform; 
	}
}
