/*
 * Each test boots the host through Play, steers it with clicks, waits and direct edits to scene
 * objects or StaticValue, then asserts on sprites, buttons, positions and the run values. The
 * tests check continues and their counter, scene-change calls, the cat's speed floor and edge
 * wrap, dog waves tied to the combo, and Chartboost and tail behaviour.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ContinuesShowTheCountLeftAndAreGreyedAndInertAtZero()
	{
		Play.Game();
		// Setting ContinuePoint before each death fixes which count sprite the death menu should
		// show, and Restart gives a fresh run for the next value.
		foreach (int left in new[] { 3, 2, 1 })
		{
			StaticValue.ContinuePoint = left;
			Play.Die();
			Assert.Equal("on", Play.Get<Image>("Continue2").sprite.name);
			Assert.Equal("count" + left, Play.Get<Image>("Continue2Count").sprite.name);
			Play.Do("click Restart", "wait 1");
		}
		StaticValue.ContinuePoint = 0;
		Play.Die();
		Assert.False(Play.Get<Button>("Continue").interactable);
		Assert.Equal("off", Play.Get<Image>("Continue2").sprite.name);
		Assert.Null(GameObject.Find("Continue2Count"));
		// At zero, clicking the greyed continue keeps the death menu open and spends nothing.
		Play.Do("click Continue2");
		Assert.NotNull(GameObject.Find("DeathMenu"));
		Assert.Equal((0, false), (StaticValue.ContinuePoint, StaticValue.CBFlug));
	}

	[Fact]
	public void MoveSceneAndMoveEventPassOtherNamesOn()
	{
		Play.Game();
		Play.Die();
		moveScene ad = Play.Get<moveScene>("AdPlay");
		ad.move("title");
		Play.Do("wait 1");
		Assert.Equal("title", Application.loadedLevelName);
		Play.Do("click Start", "wait 1");
		Play.Die();
		Play.Get<moveScene>("Replay").moveEvent("title");
		Play.Do("wait 1");
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void TheCatKeepsSpeedAtLeastOneWrapsAtTheEdgesAndIgnoresHitsWhileLocked()
	{
		Play.Game();
		StaticValue.GameSpeed = 0.5f;
		Play.Do("wait 1");
		Assert.Equal(1f, StaticValue.GameSpeed);
		Transform cat = GameObject.Find("Cat").transform;
		cat.position = new Vector3(-2, 5.39f, 0);
		Play.Do("click Up", "wait 1");
		// From y 5.39, one Up step is expected to land at -5.25, the bottom edge -5.4 plus 0.15,
		// to four decimals.
		Assert.Equal(-5.4f + 0.15f, cat.position.y, 4);
		GameObject.Find("BigBlock(Clone)").transform.position = cat.position;
		Play.Do("wait 1");
		Transform small = GameObject.Find("SmallBlock(Clone)").transform;
		small.position = cat.position;
		Play.Do("wait 1");
		Assert.Equal(1 + 2, StaticValue.Score);
		Assert.NotEqual(-100f, small.position.x);
	}

	[Fact]
	public void DogWavesFollowTheCombo()
	{
		Play.Game();
		Transform small = GameObject.Find("SmallBlock(Clone)").transform;
		// Until gives up after 1000 frames, so a condition that never holds cannot hang the test.
		Play.Until(() => small.position.x > 0);
		Play.Do("wait 60");
		// At combo 0, every dog should still sit far off to the left.
		Assert.All(Play.All("Dog(Clone)"), d => Assert.True(d.transform.position.x < -50));
		Play.Until(() => small.position.x > 3);
		StaticValue.Combo = 11;
		Play.Do("wait 60");
		float[] heights = Play.All("Dog(Clone)").Select(d => d.transform.position.y).OrderBy(y => y).ToArray();
		Assert.InRange(heights[0], -3.5f, -1f);
		Assert.InRange(heights[1], 1f, 3.5f);
	}

	[Fact]
	public void ASecondChartboostIsDestroyedAndTheTailOnlyTakesOut()
	{
		Play.Title();
		new GameObject("Chartboost");
		Play.Do("wait 1");
		Assert.Null(GameObject.Find("Chartboost_kai"));
		Assert.Single(Play.All("Chartboost"));
		Play.Do("click Start", "wait 1");
		Transform cat = GameObject.Find("Cat").transform, small = GameObject.Find("SmallBlock(Clone)").transform;
		// Placing the small block 2.1 left of the cat should score one point without killing it.
		small.position = cat.position - new Vector3(2.1f, 0, 0);
		Play.Do("wait 1");
		Assert.Equal((1, false), (StaticValue.Score, StaticValue.Cat_Dead));
	}
}
