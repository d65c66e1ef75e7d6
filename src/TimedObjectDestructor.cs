using UnityEngine;

public class TimedObjectDestructor : MonoBehaviour
{
	// Seconds until the object will be destroyed
	public float timeOut=1.0f;
	public bool detachChildren=false;

	void Awake () {
		// The delay is read once, so changing timeOut later has no effect.
		Invoke ("DestroyNow", timeOut);
	}

	void DestroyNow ()
	{
		if (detachChildren) {
			transform.DetachChildren ();
		}
		DestroyObject (gameObject);
	}
}
