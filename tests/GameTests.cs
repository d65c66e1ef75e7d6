/*
 * Plays the round's timeline: ball spawning, every part dropping to x 5000 as PL runs out, the
 * black level and its restart, and Escape quitting.
 */
using UnityEngine;
using Xunit;

// The tests share the stand-in's level and Time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	static mainInstantiateScript Round () {
		return GameObject.Find ("main").GetComponent<mainInstantiateScript> ();
	}

	[Fact]
	public void RoundSpawnsBallsDropsEveryPartThenLoadsBlack () {
		// Set first, so the assert after Load shows the level hid the cursor.
		Screen.showCursor = true;
		Program.Load ();
		float start = Time.time;
		Assert.False (Screen.showCursor);
		while (GameObject.Find ("ball(Clone)") == null)
			Program.Command ("wait 0.1");
		Transform ball = GameObject.Find ("ball(Clone)").transform;
		Assert.InRange (Time.time - start, 0, 5.1f);
		Assert.InRange (ball.position.x, -1, 1);
		Assert.InRange (ball.position.y, 1, 3);
		// slower has fallen a little below 3 by the first spawn.
		Assert.InRange (ball.constantForce.force.z, -0.334f, 0);
		while (Round ().PL > 0)
			Program.Command ("wait 0.1");
		Assert.InRange (Time.time - start, 60, 71);
		Assert.All (Program.Parts, part => Assert.Equal (5000, GameObject.Find (part).transform.position.x));
		// The switch to black must come between 4 and 5.2 s after PL hits 0.
		Program.Command ("wait 4");
		Assert.Equal ("EfficientBody", Application.loadedLevelName);
		Program.Command ("wait 1.2");
		Assert.Equal ("black", Application.loadedLevelName);
	}

	[Fact]
	public void BlackRestartsTheRoundAfterFiveSeconds () {
		Program.Load ();
		Application.BuildLevel ("black");
		Program.Command ("wait 4.9");
		Assert.Equal ("black", Application.loadedLevelName);
		Program.Command ("wait 0.3");
		Assert.Equal ("EfficientBody", Application.loadedLevelName);
		// One more frame runs main's Start; PL then equals the 15 entries of Parts.
		Program.Command ("wait 0.1");
		Assert.Equal (15, Round ().PL);
		Assert.DoesNotContain (Program.Parts, part => GameObject.Find (part).transform.position.x == 5000);
	}

	[Fact]
	public void EscapeHeldInPlayOrWhenTheRoundStartsQuits () {
		Application.quitRequested = false;
		Program.Load ();
		Program.Command ("wait 1");
		Assert.False (Application.quitRequested);
		Program.Command ("hold escape");
		Program.Command ("wait 0.1");
		Assert.True (Application.quitRequested);
		Application.quitRequested = false;
		// Load does not clear held keys, so escape is down during its 0 s frame.
		Program.Command ("hold escape");
		Program.Load ();
		Assert.True (Application.quitRequested);
		Application.quitRequested = false;
		// Otherwise escape stays held for later tests.
		Input.held.Clear ();
	}
}
