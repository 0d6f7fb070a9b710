/*
 * xUnit builds a new instance per test, so the constructor gives each test a freshly built scene.
 * Each test drives it with Program.Play lines and matches parts of the status line.
 */
using UnityEngine;
using Xunit;

public class JobTests {
	const string Rocket = "hit bullet_minirocket(Clone)";
	PlayerControl control;

	public JobTests () {
		Program.Build();
		control = GameObject.Find("Player").GetComponent<PlayerControl>();
	}

	/// <summary>
	/// Returns only the status printed after the last line.
	/// </summary>
	static string Play (params string[] lines) {
		string shown = "";
		foreach(string line in lines) shown = Program.Play(line);
		return shown;
	}

	[Fact]
	public void FireButton () {
		control.muzzles[1].enableEmission = true;
		Assert.Contains("bullets 2", Play("press", "frames 2", "release", "frames 1"));
		Assert.False(control.muzzles[1].enableEmission);
		// With the player destroyed, a press must add no bullet, so the count stays at 2.
		Object.Destroy(control.gameObject);
		Assert.Contains("bullets 2", Play("press", "frames 1"));
	}

	[Fact]
	public void Weapons () {
		Assert.Contains("bullets 1 missiles 1", Play("missile on", "space down", "render", "space up", "render"));
		control.missileshootParticle.enableEmission = true;
		Play("missile off");
		Assert.False(control.missileshootParticle.enableEmission);
	}

	[Fact]
	public void Flight () {
		Assert.Contains("force (0.0, 0.0, 0.2)", Play("drag 0 500", "frames 1"));
		Assert.StartsWith("(-610.0, 80.0, 480.0) angles (0.4, 2.0, -0.2) force (0.0, 0.0, -0.1)", Play("drag 0 -50", "tilt 0.1 0.2 0", "place -1000 100 1000", "frames 2"));
	}

	[Fact]
	public void DamageAndDeath () {
		// No frame runs between the hits, so the bullet flash still shows at 30%. The bullet hit
		// takes health from 100 to 95; the "rock" hit is applied last and health still reads 95.
		Assert.Matches("smoke off \\| health 95 .* overlay 30%", Play("hit bullet_enemy(Clone)", "hit rock"));
		// Four rockets take 95 down to 35, which is 15 each.
		Assert.Contains("smoke off | health 35", Play(Rocket, Rocket, Rocket, Rocket));
		Assert.Contains("smoke 20-40", Play(Rocket));
		Assert.Contains("smoke 50-100", Play(Rocket));
		Assert.Matches("gone .* Loose lose True", Play(Rocket));
		// After death the camera follows the clone of the inactive "wreck" template.
		Assert.Equal("wreck(Clone)", Camera.main.GetComponent<CameraSmoothFollow>().Target.name);
	}

	[Fact]
	public void Distance () {
		Assert.Contains("\"Distance: 100\" green", Play("enemy 0 50 -200", "enemy 0 50 100", "place 0 50 0", "frames 1"));
		Assert.Contains("\"Distance: 70\" red", Play("place 0 50 30", "frames 1"));
		Assert.Contains("\"Enemy Reached\" green", Play("place 0 50 96", "frames 1", "place 0 50 0", "frames 1"));
		Assert.False(control.GetComponent<RadarSystem>().enabled);
	}

	[Fact]
	public void Ramming () {
		// With Objectives at 0, ramming leaves health at 100. At 1, the next ram ends the game.
		GameManager.Instance.Objectives = 0;
		Assert.Contains("health 100", Play("enemy 0 0 0", "ram"));
		GameManager.Instance.Objectives = 1;
		Assert.Matches("health 0 .* Loose lose True", Play("ram"));
	}
}
