/*
 * Tests of the game's jobs, each run through the host: a test starts a scene with Play, drives it
 * with the host's command strings through Play.Do, and checks StaticValue fields, objects found by
 * name and the text that Play.Output gathers. The game keeps its run state in static fields, so a
 * test sets StaticValue after its scene is up to fix the state it checks. Each frame lasts 0.02 s,
 * so the frame counts below turn into seconds by that factor.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, through the host's scenes and commands.
/// </summary>
public class JobTests
{
	[Fact]
	public void BootLoadsTheTitle()
	{
		Play.Boot();
		// Boot prints only the load line; the move to the title comes from the first frame.
		Assert.Equal("scene: boot", Play.Output.ToString().Trim());
		Play.Do("wait 1");
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void TitleStartResetsTheRunAndInfoOpensAndClosesItsPanel()
	{
		Play.Title();
		// These values are spoiled before the run starts so that Start's reset shows: GameSpeed
		// back to 1, Score 1, ContinuePoint 3, Combo 0 and Cat_Dead false, while HiScore 9 is
		// written to PlayerPrefs.
		StaticValue.GameSpeed = 3;
		StaticValue.Score = 7;
		StaticValue.HiScore = 9;
		StaticValue.ContinuePoint = 0;
		StaticValue.Combo = 4;
		StaticValue.Cat_Dead = true;
		Play.Do("click Info");
		Assert.False(Play.Get<Button>("Info").interactable);
		Play.Do("click InfoExit");
		// Find skips inactive objects, so null here means the panel is hidden, not destroyed.
		Assert.Null(GameObject.Find("InfoPanel"));
		Assert.True(Play.Get<Button>("Info").interactable);
		Play.Do("click Start");
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal((1f, 1, 3, 0, false), (StaticValue.GameSpeed, StaticValue.Score, StaticValue.ContinuePoint, StaticValue.Combo, StaticValue.Cat_Dead));
		Assert.Equal(9, PlayerPrefs.GetInt("HiScore"));
	}

	[Fact]
	public void TitleShowsTheLocalizedLogoTheMascotOneChartboostAndBlocksEverySecond()
	{
		Play.Boot();
		// English is set before the frame that loads the title, so the logo reads it; of the three
		// frames, the first moves boot to title and two more follow.
		StaticValue.English = true;
		Play.Do("wait 3");
		Assert.Equal("logo_en", Play.Get<Image>("Logo").sprite.name);
		Assert.Equal("Base Layer.Test", Play.Get<Animator>("Mascot").state);
		Assert.Null(GameObject.Find("Chartboost_kai"));
		Assert.NotNull(GameObject.Find("Chartboost"));
		Assert.Equal((4f, 4f), (GameObject.Find("SmallBlock(Clone)").transform.position.x, GameObject.Find("BigBlock(Clone)").transform.position.x));
		// Then one block a spawner each time Tick passes TimeScale (1 s): ten in 10.4 s.
		Play.Do("wait 519");
		// 3 + 519 = 522 frames of 0.02 s make 10.44 s.
		Assert.Equal(10, Play.All("SmallBlock(Clone)").Length);
		Assert.All(Play.All("SmallBlock(Clone)"), b => Assert.InRange(b.transform.position.y, 1f, 3.5f));
		Assert.All(Play.All("BigBlock(Clone)"), b => Assert.InRange(b.transform.position.y, -3.5f, -1f));
	}

	[Fact]
	public void SoundStartsTheMusicAndMuteFlipsBothVolumes()
	{
		Play.Game();
		Assert.Contains("sound: play bgm volume 1 pitch 1", Play.Output.ToString());
		SoundMng sound = Play.Get<SoundMng>("Sound");
		Play.Do("click Mute");
		Assert.False(StaticValue.SoundOn);
		Assert.Equal("Off", Play.Get<Image>("Mute").sprite.name);
		Assert.Equal((0f, 0f), (sound.SfxSource.volume, sound.BgmSource.volume));
		Play.Do("click Mute");
		Assert.True(StaticValue.SoundOn);
		Assert.Equal("On", Play.Get<Image>("Mute").sprite.name);
		Assert.Equal((1f, 1f), (sound.SfxSource.volume, sound.BgmSource.volume));
	}

	[Fact]
	public void TheCountdownShowsThreeTwoOneWithItsSoundsThenHides()
	{
		Play.Game();
		Image counter = Play.Get<Image>("Counter");
		Assert.Equal("count3", counter.sprite.name);
		// 50 frames of 0.02 s make one second for each step of the count.
		Play.Do("wait 50");
		Assert.Equal("count2", counter.sprite.name);
		Play.Do("wait 50");
		Assert.Equal("count1", counter.sprite.name);
		Play.Do("wait 50");
		Assert.Null(GameObject.Find("Counter"));
		string output = Play.Output.ToString();
		// Splitting on a phrase gives one more part than it has occurrences.
		Assert.Equal(3, output.Split("oneshot countset").Length - 1);
		Assert.Equal(1, output.Split("oneshot countgo").Length - 1);
	}

	[Fact]
	public void UpAndDownSteerTheCatByMoveStepTimesTheDecayingGameSpeed()
	{
		Play.Game();
		Transform cat = GameObject.Find("Cat").transform;
		StaticValue.GameSpeed = 2;
		Play.Do("click Up");
		float y = cat.position.y;
		Play.Do("wait 1");
		// Speed decays by 0.0005 × 2 a frame before the step.
		Assert.Equal(y + 0.15f * (2f - 0.002f), cat.position.y, 4);
		// Two frames have passed since GameSpeed was set, the click's own and the wait, so the
		// step uses 2 − 0.002 = 1.998, while the animator speed shows one decay, 1.999.
		Assert.Equal(2f - 0.001f, Play.Get<Animator>("Cat").speed, 4);
		Assert.Equal("CPoint: 3\nSpeed: " + StaticValue.GameSpeed + "\nCombo: 0", Play.Get<Text>("Debug").text);
		y = cat.position.y;
		Play.Do("click Down");
		Assert.True(cat.position.y < y);
	}

	[Fact]
	public void BlockWavesComeInTheirBandsMoveLeftAndClearComboWhenNoBlockWasPassed()
	{
		Play.Game();
		StaticValue.Combo = 5;
		Transform small = GameObject.Find("SmallBlock(Clone)").transform, big = GameObject.Find("BigBlock(Clone)").transform;
		float speed = StaticValue.GameSpeed;
		// Until runs frames until the captured block lies right of 0; for a speed of 1 it then
		// stands at 4 − 0.05 = 3.95.
		Play.Until(() => small.position.x > 0);
		// The wave is placed at x = 4, and its first step of 0.05 × GameSpeed follows in the same frame.
		Assert.Equal(4f - 0.05f * speed, small.position.x, 4);
		Assert.Equal(small.position.x, big.position.x);
		Assert.InRange(small.position.y, 1f, 3.5f);
		Assert.InRange(big.position.y, -3.5f, -1f);
		// No block of that wave was passed, so the Combo of 5 set above is cleared.
		Assert.Equal(0, StaticValue.Combo);
		StaticValue.GameSpeed = 2;
		Play.Do("wait 1");
		// GameSpeed 2 adds a step of 0.05 × 2 = 0.1, so for a speed of 1 the block goes from 3.95
		// to 3.85.
		Assert.Equal(4f - 0.05f * (speed + 2), small.position.x, 4);
	}

	[Fact]
	public void ADogOnTheTailKillsTheCatAndStopsTheRun()
	{
		Play.Game();
		GameObject cat = GameObject.Find("Cat"), dog = GameObject.Find("Dog(Clone)");
		// Out of the body's reach, within the tail's.
		dog.transform.position = cat.transform.position - new Vector3(2.1f, 0, 0);
		// With the cat at x, the tail is at x − 0.8 and the dog at x − 2.1: its child collider is
		// 2.1 from the body, past 0.6 + 1.4 = 2.0, and 1.3 from the tail, within 0.4 + 1.4 = 1.8.
		Play.Do("wait 1");
		Assert.True(StaticValue.Cat_Dead);
		Assert.Single(Play.All("Dog(Clone)"));
		Assert.Equal("Base Layer.dead", cat.GetComponent<Animator>().state);
		Assert.Contains("sound: oneshot bomb volume 1 pitch 1\nsound: stop bgm", Play.Output.ToString());
		Assert.NotNull(GameObject.Find("DeathMenu"));
		float x = cat.transform.position.x;
		Transform small = GameObject.Find("SmallBlock(Clone)").transform;
		float blockX = small.position.x;
		Play.Do("wait 200");
		// After the death the block stays put for 200 frames while the cat still moves right.
		Assert.Equal(blockX, small.position.x);
		Assert.True(cat.transform.position.x > x);
		GameObject.Find("Dog(Clone)").transform.position = cat.transform.position;
		Play.Do("wait 1");
		Assert.Single(Play.All("Dog(Clone)"));
	}

	[Fact]
	public void HittingABlockScoresSpeedsUpLocksAndParksItThenPlaysTheStateSound()
	{
		Play.Game();
		StaticValue.Combo = 3;
		StaticValue.Score = 10;
		Transform cat = GameObject.Find("Cat").transform, big = GameObject.Find("BigBlock(Clone)").transform;
		// The big block's child collider shares its position, √2 ≈ 1.41 from the cat, within the
		// 2.0 contact distance, so the hit comes in the next frame.
		big.position = cat.position + new Vector3(1, 1, 0);
		float speed = StaticValue.GameSpeed, y = big.position.y;
		Play.Do("wait 1");
		// From Score 10 at Combo 3 the big block adds 5, and HiScore follows Score up.
		Assert.Equal((15, 15), (StaticValue.Score, StaticValue.HiScore));
		Assert.Equal("Score: 15\n HiScore: 15", Play.Get<Text>("Score").text);
		Assert.Equal(speed + 0.21875f - 0.001f, StaticValue.GameSpeed, 4);
		Assert.Equal((-100f, y), (big.position.x, cat.position.y));
		Assert.Contains("sound: oneshot in volume 1 pitch " + (0.75f + StaticValue.GameSpeed / 5f), Play.Output.ToString());
		Play.Do("wait 1");
		Assert.Equal(4, StaticValue.Combo);
		// The lock of 0.5 / GameSpeed s holds the cat in place.
		Play.Do("wait 18");
		Assert.Equal(y, cat.position.y);
		Play.Do("wait 5");
		Assert.NotEqual(y, cat.position.y);
		Transform small = GameObject.Find("SmallBlock(Clone)").transform;
		small.position = cat.position;
		speed = StaticValue.GameSpeed;
		Play.Do("wait 1");
		// At Combo 4 the small block adds 4 + 1 = 5.
		Assert.Equal(15 + 4 + 1, StaticValue.Score);
		Assert.Equal(speed + 0.1875f - 0.001f, StaticValue.GameSpeed, 4);
		Assert.Contains("sound: oneshot hyoro volume 1 pitch " + (0.75f + StaticValue.GameSpeed / 5f), Play.Output.ToString());
	}

	[Fact]
	public void TheDeathMenuRestartsContinuesAndStartsAfresh()
	{
		Play.Game();
		StaticValue.Score = StaticValue.HiScore = 9;
		Play.Die();
		// Each press is followed by a frame, so a scene it loads has run its first frame before
		// the check.
		Play.Do("click Restart", "wait 1");
		Assert.Equal((0, 9, false, 3), (StaticValue.Score, StaticValue.HiScore, StaticValue.Cat_Dead, StaticValue.ContinuePoint));
		StaticValue.Score = 12;
		Play.Die();
		// ContinuePoint falls by one on each continue, 3 after Restart, 2 after Continue, 1 after
		// Again; Replay puts Score back to 0, and Retry restores ContinuePoint to 3.
		Play.Do("click Continue", "wait 1");
		Assert.Equal((12, 2, false), (StaticValue.Score, StaticValue.ContinuePoint, StaticValue.Cat_Dead));
		Play.Die();
		Play.Do("click Again", "wait 1");
		Assert.Equal((12, 1), (StaticValue.Score, StaticValue.ContinuePoint));
		Play.Die();
		Play.Do("click Replay", "wait 1");
		Assert.Equal((0, 1), (StaticValue.Score, StaticValue.ContinuePoint));
		Play.Die();
		Play.Do("click Retry", "wait 1");
		Assert.Equal((1, 3), (StaticValue.Score, StaticValue.ContinuePoint));
		Play.Die();
		Play.Do("click Top");
		Assert.Equal("title", Application.loadedLevelName);
		Assert.Equal(6, Play.Output.ToString().Split("scene: main").Length - 1);
	}

	[Fact]
	public void TheHiScoreIsSavedByAPressAndReadBackByTheCat()
	{
		Play.Game();
		StaticValue.HiScore = 20;
		Play.Die();
		Play.Do("click Replay");
		// HiScore 20 is saved by the press; it is cleared here, and the cat of the newly loaded
		// scene reads it back during the next frame.
		StaticValue.HiScore = 0;
		Play.Do("wait 1");
		Assert.Equal(20, StaticValue.HiScore);
	}

	[Fact]
	public void AdsShowThroughTheRelayAndOnAContinueMutingUntilClosed()
	{
		Play.Game();
		Play.Die();
		Play.Do("click AdPlay");
		// The press moves to the relay scene at the end of its frame, so its Text exists here;
		// after one more frame the relay has shown the ad and main is back.
		Text relayLog = Play.Get<Text>("CBScene");
		Play.Do("wait 1");
		Assert.Equal("\nshouldDisplayInterstitial: HomeScreen\nwillDisplayVideo: HomeScreen\ndidDisplayInterstitial: HomeScreen", relayLog.text);
		Assert.Equal("main", Application.loadedLevelName);
		Play.Do("wait 1", "closead");
		Play.Die();
		Play.Do("click Continue2", "wait 1");
		Assert.False(StaticValue.CBFlug);
		SoundMng sound = Play.Get<SoundMng>("Sound");
		// While the continue's ad is open both volumes stay at 0; closing it brings them back to 1
		// and adds the close and dismiss events to main's Log text.
		Assert.Equal((0f, 0f), (sound.SfxSource.volume, sound.BgmSource.volume));
		Play.Do("closead");
		Assert.Equal((1f, 1f), (sound.SfxSource.volume, sound.BgmSource.volume));
		Assert.Equal("\nshouldDisplayInterstitial: HomeScreen\nwillDisplayVideo: HomeScreen\ndidDisplayInterstitial: HomeScreen"
			+ "\ndidCloseInterstitial: HomeScreen\ndidDismissInterstitial: HomeScreen", Play.Get<Text>("Log").text);
	}
}
