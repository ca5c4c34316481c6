// One test a job of ../shared/JOBS.md, each through the example's hills scene.
using System.Linq;
using Xunit;

/// <summary>
/// Every test starts with Game.start, which writes a fresh prefs file and points the PLAYERPREFS
/// environment variable at it. Game.prefsPath and that variable are process-wide, so tests sharing
/// them can only run because the assembly disables test parallelization.
/// </summary>
public class JobTests
{
	[Fact]
	public void startShowsTheTitleWithFreshRecords()
	{
		string title = Game.start();
		Assert.Contains("\"Click To Start\"", title);
		Assert.Contains("\"By\\nSam Porter\"", title);
		Assert.Contains("\"Music\\nLee Norton\"", title);
		Assert.Contains("sound: titleTune", title);
		// With an empty prefs file, the first start writes default records: a best time per level
		// and an unwon cup per level.
		Assert.Contains("level1Time=12\n", Game.prefs());
		Assert.Contains("level30Time=40\n", Game.prefs());
		Assert.Contains("level1Cup=0\n", Game.prefs());
		// Snapshots taken before a half-second wait; the lines differing afterwards shows the
		// title scene and wheel animate on their own.
		string scene = Game.show("scene1"), wheel = Game.show("titleWheelBack");
		Game.run("wait 0.5");
		Assert.NotEqual(scene, Game.show("scene1"));
		Assert.NotEqual(wheel, Game.show("titleWheelBack"));
	}

	[Fact]
	public void levelSelectListsTheLevelsAndScrolls()
	{
		Game.start();
		string list = Game.run("click 200 100");
		// The first click leaves the title for the level list. Level 1 is open from the start,
		// while Level 4 is shown low-lighted because no stars are won yet.
		Assert.Contains("\"Level 1   Best Time: 12.00\" levelSelectable", list);
		Assert.Contains("\"Level 4 - 2 stars to unlock\" levelLowLighted", list);
		Assert.Contains("\"Total Stars Won: 0\"", list);
		Assert.DoesNotContain("Level 30", list);
		// Level 30 only comes into view after scrolling; its button rectangle spans y 140 to 171,
		// which the final test relies on.
		Assert.Contains("Button [10,140,380,31] \"Level 30 - 29 stars to unlock\"", Game.run("scroll 2000"));
		// Clicking near the bottom of the list opens an external store page instead of changing
		// screen.
		Assert.Contains("open: http://itunes.apple.com/us/app/mr-onions/", Game.run("click 200 300"));
		Assert.Contains("\"instruction1\"", Game.run("click 50 220"));
	}

	[Fact]
	public void instructionsHaveFourPagesAndBackOnlyAfterTheFirstVisit()
	{
		Game.start();
		string page = Game.run("click 200 100", "click 50 220");
		// No Back button on a first visit; once the Done page is reached, firstTime=1 is saved and
		// later visits offer Back.
		Assert.DoesNotContain("\"Back\"", page);
		// Three forward clicks go from the first page to instruction3, the last of four, where the
		// button becomes Done.
		page = Game.run("click 400 250", "click 400 250", "click 400 250");
		Assert.Contains("\"instruction3\"", page);
		Assert.Contains("\"Done\"", page);
		Assert.Contains("\"Total Stars Won: 0\"", Game.run("click 400 250"));
		Assert.Contains("firstTime=1", Game.prefs());
		page = Game.run("click 50 220");
		Assert.Contains("\"Back\"", page);
		Assert.Contains("\"Total Stars Won: 0\"", Game.run("click 50 250"));
	}

	[Fact]
	public void anOpenLevelStartsAfterGetReady()
	{
		Game.start();
		Game.run("click 200 100");
		// Game.play puts row N at y = N*35-20, so y 120 falls on row 4 (120+20 = 140 = 4*35).
		// Level 4 is locked, so the click plays no button sound and the list stays up.
		Assert.DoesNotContain("sound: buttonSound", Game.run("click 100 120", "wait 0.3"));
		Assert.Contains("\"Total Stars Won: 0\"", Game.run("wait 0"));
		// y 15 is row 1 (1*35-20), the open Level 1, which plays the button sound.
		Assert.Contains("sound: buttonSound", Game.run("click 100 15"));
		string ready = Game.run("wait 0.3");
		Assert.Contains("\"GET READY!\"", ready);
		Assert.DoesNotContain("Best Time", ready);
		// After 0.3 s the GET READY banner is up and Level 1's root is active; one more second
		// later the banner is gone, and Level 2 stays inactive throughout.
		Assert.Contains("active True", Game.show("Level 1"));
		Assert.DoesNotContain("GET READY!", Game.run("wait 1"));
		Assert.Contains("active False", Game.show("Level 2"));
	}

	[Fact]
	public void ridingTurnsTheWheelPedalsAndCountsTime()
	{
		Game.start();
		Game.play(1);
		// Game.play has already waited the 1.3 s until input is allowed, so holding Up is ridden
		// at once and starts the wheel sound.
		Assert.Contains("sound: wheelTurningSound", Game.run("hold UpArrow 1.2"));
		Assert.DoesNotContain("angularVelocity (0.00,", Game.show("backWheel"));
		Assert.Contains("clip pedal speed 3.00", Game.show("bloke"));
		Assert.Contains("active True", Game.show("units_1"));
		// A brief Down press brings the back wheel's angular velocity back to zero.
		Game.run("hold DownArrow 0.1");
		Assert.Contains("angularVelocity (0.00,", Game.show("backWheel"));
		Game.run("hold LeftArrow 0.1");
		Assert.Contains("322.15)", Game.show("head"));
		Game.run("velocity player 0 0 5", "wait 1");
		// At 5 units a second for one second the player reaches z 5, and the camera's z follows to
		// the same 5.00.
		Assert.Contains("position (20.40, 1.00, 5.00)", Game.show("camera"));
	}

	[Fact]
	public void returnPutsThePlayerAndLevelBack()
	{
		Game.start();
		Game.play(1);
		// The level is disturbed before Return: the player and crate are moved and the onion
		// leaves the basket.
		Game.run("velocity player 0 0 5", "velocity crate 0 1 0", "exit basket onion", "wait 1");
		Game.run("key Return");
		// Return puts the player, crate and camera back at their start positions and the rider
		// back on the pedal clip.
		Assert.Contains("position (0.00, -0.24, 0.00)", Game.show("player"));
		Assert.Contains("position (0.00, 0.50, 54.00)", Game.show("crate"));
		Assert.Contains("1.00, 0.00) rotation", Game.show("camera"));
		Assert.Contains("clip pedal", Game.show("bloke"));
		Assert.Contains("[time 2.43", Game.run("wait 0"));
		Assert.Contains("active True", Game.show("tens_0"));
	}

	[Fact]
	public void pauseStopsTimeUntilContinueOrQuit()
	{
		Game.start();
		Game.play(1);
		string paused = Game.run("key P");
		Assert.Contains("\"Game Paused\"", paused);
		Assert.Contains("\"Q - QUIT\"", paused);
		Assert.Contains("timeScale 0 volume 0", paused);
		// The last bracketed status line is the same before and after a one-second wait, so the
		// clock does not run while paused.
		Assert.Equal(paused.Split('\n').Last(l => l.StartsWith("[")), Game.run("wait 1").Split('\n').Last(l => l.StartsWith("[")));
		Assert.Contains("timeScale 1 volume 1", Game.run("key C"));
		Game.run("key P");
		// Besides the C key, a click at (300,180) also continues, restoring timeScale and volume
		// to 1.
		Assert.Contains("timeScale 1 volume 1", Game.run("click 300 180"));
		Game.run("key P");
		// Q from the pause menu goes back to the level list.
		Assert.Contains("\"Total Stars Won: 0\"", Game.run("key Q"));
	}

	[Fact]
	public void anItemOutOfTheBasketMakesItFlash()
	{
		Game.start();
		Game.play(1);
		// The flash is active 0.8 s after the onion leaves, and putting it back clears the flash
		// within 0.1 s.
		Game.run("exit basket onion", "wait 0.8");
		Assert.Contains("active True", Game.show("basketFlash"));
		Game.run("enter basket onion", "wait 0.1");
		Assert.Contains("active False", Game.show("basketFlash"));
	}

	[Fact]
	public void finishingWithAllItemsWinsAStarAndTheRecord()
	{
		Game.start();
		Game.play(1);
		Game.run("wait 1");
		Assert.Contains("sound: woohoo", Game.run("enter end1 player"));
		Assert.Contains("clip happy", Game.show("bloke"));
		string complete = Game.run("wait 2");
		Assert.Contains("\"Level Complete!\"", complete);
		Assert.Contains("\"Best Time: 12.00\"", complete);
		// The time counts from when input is allowed: play's 1.3 s wait is not counted, so one
		// second of riding gives about 1.0.
		Assert.Contains("\"Your Time: 1.0", complete);
		Assert.Contains("\"Star earned!\"", complete);
		Assert.Contains("\"New Best Time!\"", complete);
		Assert.Contains("DrawTexture [370,65,100,100] \"cupTexture\"", complete);
		// With all items in, finishing wins the level's cup. 1.0 is under the default 12, so it
		// replaces the saved time.
		Assert.Contains("level1Cup=1", Game.prefs());
		Assert.Contains("level1Time=1.0", Game.prefs());
	}

	[Fact]
	public void afterALevelTheButtonsAndReturnLeadOn()
	{
		Game.start();
		Game.play(1);
		Game.run("enter end1 player", "wait 2");
		// The button at (420,250) on the complete screen replays the same level, going straight to
		// GET READY.
		Assert.Contains("\"GET READY!\"", Game.run("click 420 250"));
		Game.run("wait 1.3", "enter end1 player", "wait 2");
		// Return after completing a level loads the next one, so Level 2 becomes active and Level
		// 1 inactive.
		Game.run("key Return", "wait 0.3");
		Assert.Contains("active True", Game.show("Level 2"));
		Assert.Contains("active False", Game.show("Level 1"));
		// Finishing Level 2 brings the total to two stars, which unlocks Level 4, so the complete
		// screen announces new levels.
		Assert.Contains("\"New Levels Available !\" redText", Game.run("wait 1", "enter end2 player", "wait 2"));
		Assert.Contains("\"Total Stars Won: 2\"", Game.run("click 50 250"));
		Assert.Contains("active False", Game.show("newLevelMenu"));
	}

	[Fact]
	public void finishingLevelThirtyFinishesTheGame()
	{
		// Cups 1 to 29 give 29 stars, exactly what Level 30 needs. firstTime=1 is saved alongside
		// the cups.
		string stars = string.Concat(Enumerable.Range(1, 29).Select(i => "level" + i + "Cup=1\n"));
		Game.start(stars + "level1Time=12\nfirstTime=1\n");
		// After scrolling, y 150 lies inside Level 30's button (y 140 to 171).
		Game.run("click 200 100", "scroll 2000", "click 100 150", "wait 1.3", "enter end30 player");
		string done = Game.run("wait 2");
		Assert.Contains("\"WELL DONE!!!\"", done);
		// The last level offers no Play Again; its button instead leads to the finish image, and a
		// click there returns to the level list with all 30 stars.
		Assert.DoesNotContain("Play\\n Again", done);
		string finished = Game.run("click 240 280");
		Assert.Contains("DrawTexture [0,0,480,320] \"finishImage\"", finished);
		Assert.Contains("You finished the game!", finished);
		Assert.DoesNotContain("Total Stars Won", finished);
		Assert.Contains("\"Total Stars Won: 30\"", Game.run("click 240 160"));
		Assert.Contains("active False", Game.show("gameFinished"));
	}

	[Fact]
	public void recordsOutliveTheProgram()
	{
		Game.start();
		Game.play(1);
		Game.run("wait 2", "enter end1 player", "wait 2");
		// Game.again runs the program anew on the same prefs file, so only what was saved can
		// explain the time, cup and star seen afterwards.
		Game.again();
		string list = Game.run("click 200 100");
		// A two-second wait before finishing gives a best time of about 2.0.
		Assert.Contains("\"Level 1   Best Time: 2.0", list);
		Assert.Contains("DrawTexture [365,6,20,20] \"cupTexture\"", list);
		Assert.Contains("\"Total Stars Won: 1\"", list);
	}

	[Fact]
	public void hazardsPunctureMudAndWater()
	{
		Game.start();
		Game.play(1);
		string burst = Game.run("enter puncture backWheel");
		// A puncture plays the burst sound and then the complain sound. It raises the wheel's
		// angular drag and swaps the normal wheel model for the punctured one.
		Assert.Contains("sound: burstSound\nsound: complainSound", burst);
		Assert.Contains("angularDrag 10 ", Game.show("backWheel"));
		Assert.Contains("active True", Game.show("backWheelPunctured"));
		Assert.Contains("active False", Game.show("backWheelNormal"));
		Assert.Contains("sound: mudSound", Game.run("enter mud frontWheel"));
		Assert.Contains("drag 20 angularDrag 15 ", Game.show("frontWheel"));
		Game.run("exit mud frontWheel");
		// Leaving the mud restores the front wheel's drag values and stops the mud sound.
		Assert.Contains("drag 0 angularDrag 0.5 ", Game.show("frontWheel"));
		Assert.Contains("sound playing False", Game.show("mudSound"));
		Game.run("enter water player", "velocity player 0 0 5", "wait 0.5");
		// Half a second after entering water the player has only moved to z 2.5 (5 × 0.5), and the
		// camera sits at x 17, z 0.
		Assert.Contains("position (17.00, 1.00, 0.00)", Game.show("camera"));
		Assert.Contains("position (0.00, -0.24, 2.50)", Game.show("player"));
		Game.run("wait 0.55");
		// 0.55 s later, 1.05 s after entering, the player is back at the origin and the puncture
		// is repaired.
		Assert.Contains("position (0.00, -0.24, 0.00)", Game.show("player"));
		Assert.Contains("active False", Game.show("backWheelPunctured"));
	}

	[Fact]
	public void movingThingsOfLevelOne()
	{
		Game.start();
		Game.play(1);
		Assert.Contains("sound: spring", Game.run("enter spring frontWheel", "velocity player 0 10 0", "wait 0.05"));
		// With the spring entered and an upward velocity of 10, the player's velocity is 6 after
		// 0.05 s.
		Assert.Contains("velocity (0.00, 6.00, 0.00)", Game.show("player"));
		Assert.Contains("velocity (37.50, 25.00, 0.00)", Game.show("backWheel"));
		Game.run("exit spring frontWheel", "key Return");
		Assert.Contains("sound: tyreSound", Game.run("enter tyreTrigger backWheel", "wait 0.05"));
		// The tyre trigger starts the tyre rolling at 4.75, and the front wheel entering the tyre
		// speeds it past 22 while the sails turn.
		Assert.Contains("velocity (0.00, 0.00, 4.75)", Game.show("tyre"));
		string sails = Game.show("sails");
		Game.run("enter tyre frontWheel", "wait 0.5");
		Assert.Contains("velocity (0.00, 0.00, 22.", Game.show("tyre"));
		Assert.NotEqual(sails, Game.show("sails"));
		string walking = Game.show("pig");
		Game.run("wait 0.1");
		Assert.NotEqual(walking, Game.show("pig"));
		// The pig moves until its body enters pigStop; from then on its line stays the same over
		// half a second.
		Game.run("enter pigStop body");
		string stopped = Game.show("pig");
		Game.run("wait 0.5");
		Assert.Equal(stopped, Game.show("pig"));
		Assert.Contains("sound: splashSound\nsound: hitMudSound", Game.run("enter plankTrigger player", "wait 1.5"));
		Assert.Contains("sound: splashSound", Game.run("enter fallingLog player", "wait 1.5"));
		string log = Game.show("movingLog"), ripple = Game.show("ripple");
		Game.run("wait 0.5");
		Assert.NotEqual(log, Game.show("movingLog"));
		Assert.NotEqual(ripple, Game.show("ripple"));
		Game.run("enter cushion backWheel", "velocity player 0 4 0", "wait 0.05");
		// On the cushion, an upward velocity of 4 is halved to 2 after 0.05 s.
		Assert.Contains("velocity (0.00, 2.00, 0.00)", Game.show("player"));
		Game.run("enter bushes onion");
		// The second bush collider is active while the onion is in the bushes, and inactive once
		// only the player is.
		Assert.Contains("active True", Game.show("bushCollider2"));
		Game.run("exit bushes onion", "enter bushes player");
		Assert.Contains("active False", Game.show("bushCollider2"));
	}

	[Fact]
	public void effectsOfLevelOne()
	{
		Game.start();
		// Outside a level the camera has a sky-blue background and no fog. A level sets a darker
		// background with fog, and quitting restores the sky.
		Assert.Contains("background RGBA(0.50, 0.70, 1.00, 1.00) fog RGBA(0.00, 0.00, 0.00, 0.00) density 0", Game.show("camera"));
		Game.play(1);
		Assert.Contains("background RGBA(0.20, 0.20, 0.30, 1.00) fog RGBA(0.50, 0.50, 0.60, 1.00) density 0.05", Game.show("camera"));
		Assert.Contains("text colour RGBA(1.00, 1.00, 1.00, 0.50)", Game.show("fadeText"));
		Assert.Contains("active False", Game.show("drop3"));
		Game.run("enter splash body");
		string drop = Game.show("drop3");
		Assert.Contains("active True", drop);
		Game.run("wait 0.2");
		Assert.NotEqual(drop, Game.show("drop3"));
		Assert.Contains("sound: sheepSound", Game.run("enter sheepTrigger body"));
		// The sheep trigger sounds only for the body, not for a wheel.
		Assert.DoesNotContain("sound:", Game.run("enter sheepTrigger backWheel"));
		Assert.Contains("sound: birdSound", Game.run("enter birdTrigger body"));
		Assert.Contains("sound: oofSound", Game.run("enter oofTrigger player"));
		Game.run("key P", "key Q");
		Assert.Contains("background RGBA(0.50, 0.70, 1.00, 1.00) fog RGBA(0.00, 0.00, 0.00, 0.00) density 0", Game.show("camera"));
	}

	[Fact]
	public void helpersOfLevelOne()
	{
		Game.start();
		Game.play(1);
		// Each filter helper ignores some colliders and passes others: filterList ignores the
		// front wheel but not the back, filterTag ignores the body, and filterExclude ignores the
		// onion.
		Assert.Contains("ignored: filterList frontWheel", Game.run("collide filterList frontWheel"));
		Assert.Contains("sound: bang1Sound", Game.run("collide filterList backWheel"));
		Assert.Contains("ignored: filterTag body", Game.run("collide filterTag body"));
		Assert.DoesNotContain("ignored", Game.run("collide filterTag backWheel"));
		Assert.Contains("ignored: filterExclude onion", Game.run("collide filterExclude onion"));
		Assert.DoesNotContain("ignored", Game.run("collide filterExclude backWheel"));
		Assert.Contains("centerOfMass (0.00, -0.50, 0.20)", Game.show("seesaw"));
		Assert.Contains("position (0.13, 0.69, 3.65)", Game.show("startPosition"));
		Assert.Contains("position (0.00, 0.00, 2.66)", Game.show("camStart"));
		Game.run("velocity player 0 0 5", "wait 1");
		Assert.Contains("position (20.40, 1.00, 5.00)", Game.show("followCamera"));
		// At 30 units a second the front wheel hits a wall within 0.15 s. The hit prints a
		// message, and the wheel is left at z 2.5.
		Assert.Contains("print: happend:wall", Game.run("velocity frontWheel 0 0 30", "wait 0.15"));
		Assert.Contains("position (0.00, 0.50, 2.50)", Game.show("frontWheel"));
		Game.run("collide attacher backWheel");
		Assert.Contains("position (0.00, 0.00, 2.66)", Game.show("attachTarget"));
		Game.run("velocity player 0 0 5", "collide ground frontWheel", "wait 0.1");
		// With the player moving and the front wheel on the ground, the pedal sound plays at 0.33.
		Assert.Contains("volume 0.33", Game.show("pedalSound"));
		// Every remaining contact is parted; with none left the pedal sound drops to zero.
		Game.run("part ground frontWheel", "part filterList backWheel", "part filterTag backWheel", "part attacher backWheel", "part filterExclude backWheel", "wait 0.1");
		Assert.Contains("volume 0.00", Game.show("pedalSound"));
	}
}
