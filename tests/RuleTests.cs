// The branches that the jobs rest on: no star without all three items, a slower time keeps the record,
// hazards that act once, and mud that lets go only when every part is out.
using Xunit;

/// <summary>
/// Each test starts its own game on a fresh prefs file, through the same Game helpers as the job
/// tests.
/// </summary>
public class RuleTests
{
	[Fact]
	public void finishingWithoutAllItemsWinsNothing()
	{
		Game.start();
		Game.play(1);
		// With the cheese out of the basket, finishing plays hmmm and the sad clip. No cup is won
		// and the saved time stays 12.
		Assert.Contains("sound: hmmm", Game.run("exit basket cheese", "wait 1", "enter end1 player"));
		Assert.Contains("clip sad", Game.show("bloke"));
		string complete = Game.run("wait 2");
		Assert.Contains("\"Nice try...\\nBut all three items are needed..\"", complete);
		Assert.Contains("\"3 Items\\n required\" smallText", complete);
		Assert.DoesNotContain("New Best Time!", complete);
		Assert.DoesNotContain("Star earned!", complete);
		Assert.Contains("level1Cup=0\n", Game.prefs());
		Assert.Contains("level1Time=12\n", Game.prefs());
	}

	[Fact]
	public void aSlowerTimeKeepsTheRecord()
	{
		// The saved best of 0.5 is shown as .50. The ride of about 1.0 still wins the star but
		// leaves the record as it was.
		Game.start("level1Time=0.5\n");
		Game.play(1);
		string complete = Game.run("wait 1", "enter end1 player", "wait 2");
		Assert.Contains("\"Best Time: .50\"", complete);
		Assert.Contains("\"Star earned!\"", complete);
		Assert.DoesNotContain("New Best Time!", complete);
		Assert.Contains("level1Time=0.5\n", Game.prefs());
		// On a replay the cup is already won, so no star is announced again.
		Assert.DoesNotContain("Star earned!", Game.run("click 420 250", "wait 1.3", "enter end1 player", "wait 2"));
	}

	[Fact]
	public void aWheelPuncturesOnceAndWaterResetsOnce()
	{
		Game.start();
		Game.play(1);
		Game.run("enter puncture frontWheel");
		// A punctured wheel does not puncture again, so the second entry plays no sound.
		Assert.DoesNotContain("sound:", Game.run("enter puncture frontWheel"));
		// Entering water twice within one reset still ends with a single reset: the player is back
		// at the origin and the front wheel is repaired.
		Game.run("enter water player", "wait 0.5", "velocity player 0 0 5", "enter water player", "wait 0.55");
		Assert.Contains("position (0.00, -0.24, 0.00)", Game.show("player"));
		Assert.Contains("active True", Game.show("frontWheelNormal"));
	}

	[Fact]
	public void mudLetsGoWhenEveryPartIsOut()
	{
		Game.start();
		Game.play(1);
		// With both the back wheel and the body in mud, the player has raised drag and angular
		// drag.
		Game.run("enter mud backWheel", "enter mud body");
		Assert.Contains("drag 5 angularDrag 20 ", Game.show("player"));
		Game.run("exit mud backWheel");
		Assert.Contains("sound playing True", Game.show("mudSound"));
		// The back wheel gets its own drag back at once, but the mud sound keeps playing while the
		// body is still in.
		Assert.Contains("drag 0 angularDrag 0.5 ", Game.show("backWheel"));
		Game.run("exit mud body");
		Assert.Contains("sound playing False", Game.show("mudSound"));
		// Once the body is out too, the sound stops and the player's angular drag returns to 5,
		// unlike the wheels' 0.5.
		Assert.Contains("drag 0 angularDrag 5 ", Game.show("player"));
	}
}
