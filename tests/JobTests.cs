/*
 * Plays each job end to end through the console host's own commands. Each test calls
 * Program.Start, may load another level, then presses, moves, releases and waits. It checks world
 * positions, sprite alphas, components and the scripts' static counters. Player, Input and those
 * counters are static and shared, so the assembly attribute turns off parallel tests. Otherwise
 * two tests would drive one frame loop at once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job that the game offers, played through the example's levels and commands.
/// </summary>
public class JobTests {
	/// <summary>
	/// Door holds two hammer drags to (-2, 0), the door's spot in level 2. Damage holds two drags
	/// to (2, -1), next to the damage at (1.8, -0.6).
	/// </summary>
	static readonly string[] Door = { "press hammer", "move -2 0", "release", "press hammer", "move -2 0", "release" };
	static readonly string[] Damage = { "press hammer", "move 2 -1", "release", "press hammer", "move 2 -1", "release" };

	static void Play(params string[] commands) {
		foreach (string command in commands) Program.Run(command);
	}

	static void Level(int index) {
		Program.Start();
		// Start's frame builds level 0, and the load frame first runs Start on level 0's scripts.
		// Only then are their objects cleared and level N built.
		Play("load " + index);
	}

	/// <summary>
	/// A drop takes 30 frames: 6 to press, 6 to move, 12 held over the zone and 6 after release.
	/// </summary>
	static void Drop(string item, string zone) => Play("press " + item, "move " + zone, "wait 0.2", "release");

	static GameObject Find(string name) => GameObject.Find(name);

	static float Alpha(string name) => Find(name).GetComponent<tk2dSprite>().color.a;

	static void At(string name, float x, float y) {
		Vector3 position = Find(name).transform.position;
		// This overload rounds both values to 2 decimals before comparing. -2.644074 and -2.6441
		// both become -2.64.
		Assert.Equal(x, position.x, 2);
		Assert.Equal(y, position.y, 2);
	}

	/// <summary>The value read changes within the time given, frame by frame.</summary>
	static void Changes(Func<float> read, float seconds = 0.3f) {
		float before = read();
		bool changed = false;
		// Each "wait 0.02" is one frame, so the default 0.3 s watches about 18 frames. The loop
		// stops at the first frame where the value differs at all.
		for (int frame = 0; frame < seconds * 60 && !changed; frame++) {
			Play("wait 0.02");
			changed = read() != before;
		}
		Assert.True(changed);
	}

	[Fact]
	public void Intro_springs_in_and_opens_the_buttons_when_ratebtn_lands() {
		Program.Start();
		// After 18 frames the play button is still disabled, so the press loads nothing and
		// MainMenu remains.
		Play("wait 0.3", "press playbtn", "release");
		Assert.NotNull(Find("MainMenu"));
		Assert.False(Find("playbtn").GetComponent<tk2dButton>().enabled);
		Play("wait 1.5");
		Assert.True(Find("bgsound").GetComponent<AudioSource>().isPlaying);
		// Checked after 108 frames in all, the title has come down from y 4.5.
		At("title", 2.334399f, 0.4709031f);
		foreach (string button in new[] { "playbtn", "ratebtn" }) {
			Assert.NotNull(Find(button).GetComponent<ButtonEffect>());
			Assert.True(Find(button).GetComponent<tk2dButton>().enabled);
		}
		Changes(() => Find("plane1").transform.position.x);
		Changes(() => Find("hammer").transform.localRotation.eulerAngles.z);
	}

	[Fact]
	public void Play_loads_level_1() {
		Program.Start();
		// 90 frames is long enough for the buttons to be enabled, unlike the 18 in the intro test.
		Play("wait 1.5", "press playbtn", "release");
		Assert.Null(Find("title"));
		Assert.NotNull(Find("AirportRepair"));
	}

	[Fact]
	public void Rate_asks_for_the_rating_page() {
		// Debug.Log writes through Console here, so capturing Console.Out catches the RateUs log.
		// The finally block restores it even when a step throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Program.Start();
			Play("wait 1.5", "press ratebtn", "release");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("TsAdsManager.RateUs", output.ToString());
	}

	[Fact]
	public void Patches_count_and_the_fourth_opens_the_scanner() {
		Level(1);
		// With no move, the pointer stays on patch2's own spot, and the test checks the hint in
		// patch2c while the patch is held.
		Play("press patch2");
		Assert.Equal(0.5f, Alpha("patch2c"));
		// A drop away from patch2d sends the patch back to (2.4, 2.4) and leaves the count at 0.
		Play("move 0 0", "release");
		At("patch2", 2.4f, 2.4f);
		Assert.Equal(0f, Alpha("patch2c"));
		Assert.Equal(0, AirportRepair.patchcount);

		Play("press patch1", "move patch1d", "release");
		Assert.Equal(1, AirportRepair.patchcount);
		foreach (string name in new[] { "patch1", "patch1d", "patch1c" }) Assert.Equal(0f, Alpha(name));
		Assert.True(Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying);
		Assert.False(Find("TaskCompleteParticle").GetComponent<ParticleSystem>().isPlaying);

		for (int i = 2; i <= 3; i++) Play("press patch" + i, "move patch" + i + "d", "release");
		Assert.Equal(1f, Alpha("PatchBox"));
		Assert.False(Find("scannerbtn").GetComponent<tk2dButton>().enabled);
		Play("press patch4", "move patch4d", "release");
		Assert.Equal(0f, Alpha("PatchBox"));
		Assert.True(Find("TaskCompleteParticle").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(Find("scannerbtn").GetComponent<tk2dButton>().enabled);
		// After the fourth patch, the guide arrow moves over to scannerbtn's x.
		Assert.Equal(-3.918429f, Find("Arrow").transform.position.x, 2);
		Changes(() => Find("scannerbtn").transform.localScale.x);
	}

	[Fact]
	public void Hammer_settles_in_its_zone_and_strikes() {
		Level(1);
		// A drop at (-4, 0) misses, so the hammer returns to its start. A drop at (3, -2) settles
		// at (3.748975, -2.594802), and a third drag no longer moves it.
		Play("press hammer", "move -4 0", "release");
		At("hammer", -3.88f, -2.6f);
		Assert.Equal(-3.884488f, Find("Arrow").transform.position.x, 2);
		Assert.True(AirportRepair.hflag);

		Play("press hammer", "move 3 -2", "release");
		At("hammer", 3.748975f, -2.594802f);
		Assert.Equal(0f, Alpha("Arrow"));
		Assert.False(AirportRepair.hflag);
		Assert.True(Find("TaskCompleteParticle").GetComponent<ParticleSystem>().isPlaying);
		Play("press hammer", "move 0 0", "release");
		At("hammer", 3.748975f, -2.594802f);
	}

	[Fact]
	public void Cloth_wipes_dust_and_down_arrows() {
		Level(1);
		Play("press cloth");
		Assert.Equal(0f, Alpha("Arrow"));
		// While the cloth is held, the down arrows are drawn at order 98; release puts them back
		// to -5.
		Assert.Equal(98, Find("Arrow1").GetComponent<tk2dSprite>().SortingOrder);
		Play("move dust1", "wait 2");
		Assert.True(Alpha("dust1") <= 0);
		Assert.Null(Find("dust1").GetComponent<BoxCollider>());
		Assert.Same(Find("Dust").transform, Find("dust1").transform.parent);
		Assert.True(Find("TaskParticle").GetComponent<ParticleSystem>().isPlaying);
		Play("move Arrow2", "wait 2");
		At("Arrow2", 5.506474f, -1.846587f);
		Play("release");
		Assert.Equal(1f, Alpha("Arrow"));
		Assert.Equal(-5, Find("Arrow1").GetComponent<tk2dSprite>().SortingOrder);
		At("cloth", -2.4f, -2.5f);
	}

	[Fact]
	public void Door_opens_after_two_hammer_hits() {
		Level(2);
		// Hitting the damage before the door leaves counter at 1 and the damage shown.
		Play("press hammer", "move 2 -1", "release");
		Assert.Equal(1f, Alpha("damage"));
		Assert.Equal(1, MachineRepair.counter);

		Play("press hammer", "move -2 0");
		// Read while the button is still held, so the hammer sits snapped near the door instead of
		// at the pointer's (-2, 0).
		At("hammer", -2.644074f, -1.041658f);
		Play("release");
		Assert.Equal(2, MachineRepair.counter);
		Assert.Equal(1f, Alpha("door"));
		// Door[3..] is the second press, move and release.
		Play(Door[3..]);
		Assert.Equal(0f, Alpha("door"));
		Assert.True(MachineRepair.hflag1);
		At("hammer", -3.88f, -2.6f);
		Assert.Equal(-39.8f, Find("hammer").transform.localRotation.eulerAngles.z, 2);
		Assert.NotNull(Find("hammer").GetComponent<MachineRepairDrag>());
	}

	[Fact]
	public void Damage_goes_after_two_hammer_hits_and_opens_the_cloth() {
		Level(2);
		Play(Door);
		Play("press hammer", "move 2 -1");
		At("hammer", 2.225504f, -1.370669f);
		Play("release", "press hammer", "move 2 -1");
		// The second hit on the damage snaps the hammer lower, to y -2.
		At("hammer", 2.225504f, -2f);
		Play("release");
		Assert.Equal(0f, Alpha("damage"));
		Assert.True(MachineRepair.cloth);
	}

	[Fact]
	public void Cloth_wipes_the_dust_with_its_sound_then_slides_out() {
		Level(2);
		Play(Door);
		Play(Damage);
		Play("press cloth", "move 0 0");
		Assert.True(Find("cloth").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0.97f, Alpha("dust"), 3);
		Play("move 3 -2");
		Assert.False(Find("cloth").GetComponent<AudioSource>().isPlaying);
		Play("move 0 0", "wait 4");
		Assert.True(Alpha("dust") <= 0);
		Assert.Null(Find("cloth").GetComponent<MachineRepairDrag>());
		Assert.False(MachineRepair.cloth);
		Play("release", "wait 1");
		Assert.True(Find("cloth").transform.position.x > 5.12f);
	}

	[Fact]
	public void Glasses_then_pillows_finish_the_level() {
		Level(3);
		Play("press glass1");
		Assert.Equal(0.5f, Alpha("glass1a"));
		Play("move 0 0", "release");
		At("glass1", -4.5f, 2.5f);
		Assert.Equal(0f, Alpha("glass1a"));
		Assert.Equal(0, PlaneClean.c);

		foreach (string item in new[] { "dbitem1", "dbitem2" }) Drop(item, "dustcollider");
		foreach (string item in new[] { "bitem1", "bitem2" }) Drop(item, "basketcollider");
		for (int i = 1; i <= 4; i++) Drop("food" + i, "eatingcollider" + i);
		// Four seconds let the eating finish. The count is then 8: two dustbin items, two basket
		// items and four foods.
		Play("wait 4");
		Assert.Equal(8, PlaneClean.c);

		Play("press glass1", "move glass1a", "release");
		Assert.Equal(0f, Alpha("glass1"));
		Assert.Equal(1f, Alpha("glass1a"));
		Assert.Equal(9, PlaneClean.c);
		for (int i = 2; i <= 9; i++) Play("press glass" + i, "move glass" + i + "a", "release");
		Assert.Equal(1f, Alpha("GlassesBox"));
		Play("press glass10", "move glass10a", "release");
		Assert.Equal(19, PlaneClean.c);
		Assert.Equal(0f, Alpha("GlassesBox"));
		Play("wait 1");
		// PillowBox ends on GlassesBox's position, (0, 2.5), where PlaneClean.comePillowBox sends
		// it over 1 s.
		At("PillowBox", 0f, 2.5f);

		// The pillows are children of PillowBox, so they came down with it, and their targets sit
		// at y 0.9.
		for (int i = 1; i <= 3; i++) Play("press pillow" + i, "move pillow" + i + "a", "release");
		Assert.NotNull(Find("blink1").GetComponent<BlinkEffect>());
		Play("press pillow4", "move pillow4a", "release");
		Assert.Equal(24, PlaneClean.c);
		Assert.True(Find("TaskCompleteParticle").GetComponent<ParticleSystem>().isPlaying);
		Play("wait 2");
		for (int i = 1; i <= 4; i++) {
			Assert.Null(Find("blink" + i).GetComponent<BlinkEffect>());
			Assert.Equal(1f, Alpha("blink" + i));
		}
		At("homebtn", -4.014926f, 1.059257f);
		At("ratebtn", -4.014926f, -0.24f);
		At("retrybtn", -4.014926f, -1.57f);
	}

	[Fact]
	public void Dustbin_takes_rubbish_under_its_lid() {
		Level(3);
		Play("press dbitem1");
		Assert.Equal(1f, Alpha("Arrow1"));
		Play("move dustcollider", "wait 0.2");
		Assert.Equal(1, PlaneClean.c);
		Assert.Equal(0f, Alpha("Arrow1"));
		Assert.Equal(0f, Alpha("dustbinclose"));
		Play("release", "wait 1.5");
		At("dbitem1", 4.045213f, -2.27f);
		// Once dropped, the item belongs to the lid, so it moves with dustbinclose.
		Assert.Same(Find("dustbinclose").transform, Find("dbitem1").transform.parent);
		Assert.Equal(1f, Alpha("dustbinclose"));
	}

	[Fact]
	public void Basket_takes_rubbish() {
		Level(3);
		Play("press bitem1");
		Assert.Equal(1f, Alpha("Arrow2"));
		Play("move basketcollider", "wait 0.2");
		Assert.Equal(1, PlaneClean.c);
		Assert.Equal(0f, Alpha("Arrow2"));
		Play("release", "wait 1.5");
		Vector3 position = Find("bitem1").transform.position;
		// The range on x allows for the item's resting spot varying inside the basket.
		Assert.InRange(position.x, -3.976f, -2.66f);
		Assert.Equal(-2.419092f, position.y, 2);
		Assert.Same(Find("basket").transform, Find("bitem1").transform.parent);
	}

	[Fact]
	public void Passengers_eat_their_food() {
		Level(3);
		Drop("food1", "eatingcollider1");
		Assert.Equal("char1_ani", Find("person1").GetComponent<tk2dSpriteAnimator>().clip);
		Assert.Equal("food1_ani", Find("food1").GetComponent<tk2dSpriteAnimator>().clip);
		Assert.True(Find("food1").GetComponent<tk2dSpriteAnimator>().playing);
		Changes(() => Find("food1").transform.localPosition.y);
		Play("wait 3");
		Assert.Null(Find("food1"));
		Assert.Equal(1, PlaneClean.c);
		Assert.False(Find("person1").GetComponent<tk2dSpriteAnimator>().playing);

		Drop("food4", "eatingcollider4");
		Play("wait 1.5");
		// The drop and wait add up to 120 frames after the press with food4 still uncounted.
		// Twelve more frames count it, so eating ends between 2.0 and 2.2 s after the press.
		Assert.Equal(1, PlaneClean.c);
		Play("wait 0.2");
		Assert.Equal(2, PlaneClean.c);
		Assert.Null(Find("food4"));
	}

	[Fact]
	public void Wiper_shows_its_arrows_while_held() {
		Level(3);
		Play("press wiper", "move 0 0");
		for (int i = 3; i <= 6; i++) Assert.Equal(1f, Alpha("Arrow" + i));
		Play("release");
		for (int i = 3; i <= 6; i++) Assert.Equal(0f, Alpha("Arrow" + i));
		// On release, the wiper returns to its start, (-3, 1).
		At("wiper", -3f, 1f);
	}

	[Fact]
	public void Effects_move_their_objects() {
		Program.Start();
		Changes(() => Find("LoopRotate").transform.localRotation.eulerAngles.z);
		Changes(() => Find("Rotation").transform.localRotation.eulerAngles.z);
		Changes(() => Find("ScrollScript").transform.position.x);
		// The play button's scale effect is checked only after 90 frames.
		Play("wait 1.5");
		Changes(() => Find("playbtn").transform.localScale.x);
		Play("load 1");
		Changes(() => Find("Arrow").transform.position.y);
		Changes(() => Find("patch1").transform.localScale.x);
		Play("load 3");
		Changes(() => Find("Arrow1").transform.position.x);
		Changes(() => Find("food1").transform.localScale.x);
		Changes(() => Find("dbitem1").transform.localScale.x);
		// The blink flips every 0.5 s, or 30 frames, which is past the default 0.3 s window, so
		// the watch runs for 0.6 s.
		Changes(() => Alpha("blink1"), 0.6f);
	}
}
