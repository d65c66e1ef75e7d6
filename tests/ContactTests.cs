/*
 * Drives the EfficientBody level through Program.Command, touching ball copies, arm triggers and
 * the floor with parts and reading the results off components and mainInstantiateScript's static
 * times. Each test starts with Program.Load, which rebuilds the level, but Time.time keeps
 * running, so times are checked relative to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ContactTests {
	/// <summary>
	/// The first ball copy of the level, once it has had its first frame.
	/// </summary>
	static GameObject NextBall () {
		while (GameObject.Find ("ball(Clone)") == null)
			Program.Command ("wait 0.1");
		Program.Command ("wait 0.1");
		return GameObject.Find ("ball(Clone)");
	}

	static Material MaterialOf (GameObject obj) {
		return obj.GetComponent<Renderer> ().material;
	}

	[Fact]
	public void BallHitPlaysSetsThePartsTimeAndBleeds () {
		Program.Load ();
		AudioSource behind = GameObject.Find ("behind").GetComponent<AudioSource> ();
		GameObject ball = NextBall ();
		Assert.Equal (0.01f, MaterialOf (ball).GetFloat ("_Outline"));

		Program.Command ("touch ball(Clone) armOne");
		Assert.Contains (ball, Application.objects);
		Assert.False (behind.played);
		Assert.Null (GameObject.Find ("blood(Clone)"));
		Assert.Equal (0.01f, MaterialOf (ball).GetFloat ("_Outline"));

		Vector3 at = ball.transform.position;
		float headT = mainInstantiateScript.headT;
		// The Destroy takes effect at the end of the touch frame, so the ball is already gone;
		// only the hit part's time moves.
		Program.Command ("touch ball(Clone) LeftElbow");
		Assert.True (behind.played);
		Assert.InRange (behind.pitch, 0.5f, 1.5f);
		Assert.InRange (mainInstantiateScript.leftElbowT, Time.time + 30, Time.time + 35);
		Assert.Equal (headT, mainInstantiateScript.headT);
		Assert.Equal (at, GameObject.Find ("blood(Clone)").transform.position);
		Assert.DoesNotContain (ball, Application.objects);

		ball = NextBall ();
		Program.Command ("touch ball(Clone) RightHand");
		Assert.InRange (mainInstantiateScript.rightHandT, Time.time + 30, Time.time + 35);
		Assert.DoesNotContain (ball, Application.objects);

		ball = NextBall ();
		// Touching behind keeps the ball but changes its colour and outline.
		Program.Command ("touch ball(Clone) behind");
		Assert.Contains (ball, Application.objects);
		Assert.Equal (new Color (0.6f, 0.6f, 0.6f, 0.5f), MaterialOf (ball).color);
		Assert.Equal (0.002f, MaterialOf (ball).GetFloat ("_Outline"));
	}

	[Fact]
	public void HandsOnTheArmTriggersZoomTheCamera () {
		Program.Load ();
		Camera camera = GameObject.Find ("followCamera").GetComponent<Camera> ();
		string[] triggers = { "armOne", "armTwo", "armThree", "armFour" };
		float[] views = { 10, 35, 100, 160 };
		for (int i = 0; i < 4; i++) {
			// A hand-tagged part zooms; then the next trigger (armOne after armFour, by (i + 1) %
			// 4) touched by Head, a bodyPart, must not.
			Program.Command ("touch " + triggers[i] + " LeftHand");
			Assert.Equal (views[i], camera.fieldOfView);
			Program.Command ("touch " + triggers[(i + 1) % 4] + " Head");
			Assert.Equal (views[i], camera.fieldOfView);
		}
	}

	[Fact]
	public void AFootOnTheFloorPlaysOneStep () {
		Program.Load ();
		// Load made new step sources, so any played flag comes from this contact.
		Program.Command ("touch floor LeftFoot");
		AudioSource[] steps = Enumerable.Range (1, 4).Select (step => GameObject.Find ("step" + step).GetComponent<AudioSource> ()).ToArray ();
		Assert.All (steps, step => Assert.InRange (step.pitch, 0.75f, 1.25f));
		Assert.Single (steps, step => step.played);
	}

	[Fact]
	public void BloodShowsTheTextureOfItsInterval () {
		Program.Load ();
		NextBall ();
		Program.Command ("touch ball(Clone) Head");
		GameObject blood = GameObject.Find ("blood(Clone)");
		animateTexture animation = blood.GetComponent<animateTexture> ();
		for (int frame = 0; frame < 8; frame++) {
			Program.Command ("wait 0.1");
			// If Time.time is 7.3 intervals, (int)7.3 % 2 = 1 picks the second texture.
			Assert.Same (animation.textures[(int)(Time.time / animation.changeInterval) % 2], MaterialOf (blood).mainTexture);
		}
		animation.textures = new Texture[0];
		MaterialOf (blood).mainTexture = null;
		Program.Command ("wait 0.1");
		Assert.Null (MaterialOf (blood).mainTexture);
	}

	[Fact]
	public void BloodGoesAfterItsTimeOutAndCanLeaveItsChild () {
		Program.Load ();
		// The ball copy's bloods field still names the blood prefab, since Instantiate copies
		// field values, so later blood copies carry this flag.
		NextBall ().GetComponent<ballScript> ().bloods.gameObject.GetComponent<TimedObjectDestructor> ().detachChildren = true;
		Program.Command ("touch ball(Clone) Torso");
		GameObject blood = GameObject.Find ("blood(Clone)");
		GameObject child = new GameObject ("child");
		// Without the detach, Remove would take this child along with the blood.
		child.transform.parent = blood.transform;
		// The blood must outlast 0.9 s and be gone by 1.1 s.
		Program.Command ("wait 0.9");
		Assert.Contains (blood, Application.objects);
		Program.Command ("wait 0.2");
		Assert.DoesNotContain (blood, Application.objects);
		Assert.Contains (child, Application.objects);
	}
}
