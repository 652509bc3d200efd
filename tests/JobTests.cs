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
		Assert.Equal("scene: boot", Play.Output.ToString().Trim());
		Play.Do("wait 1");
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void TitleStartResetsTheRunAndInfoOpensAndClosesItsPanel()
	{
		Play.Title();
		StaticValue.GameSpeed = 3;
		StaticValue.Score = 7;
		StaticValue.HiScore = 9;
		StaticValue.ContinuePoint = 0;
		StaticValue.Combo = 4;
		StaticValue.Cat_Dead = true;
		Play.Do("click Info");
		Assert.False(Play.Get<Button>("Info").interactable);
		Play.Do("click InfoExit");
		Assert.Null(GameObject.Find("InfoPanel"));
		Assert.True(Play.Get<Button>("Info").interactable);
		Play.Do("click Start");
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal((1f, 1, 3, 0, false), (StaticValue.GameSpeed, StaticValue.Score, StaticValue.ContinuePoint, StaticValue.Combo, StaticValue.Cat_Dead));
		Assert.Equal(9, PlayerPrefs.GetInt("HiScore"));
	}

	[Fact]
	public void TheCountdownShowsThreeTwoOneWithItsSoundsThenHides()
	{
		Play.Game();
		Image counter = Play.Get<Image>("Counter");
		Assert.Equal("count3", counter.sprite.name);
		Play.Do("wait 50");
		Assert.Equal("count2", counter.sprite.name);
		Play.Do("wait 50");
		Assert.Equal("count1", counter.sprite.name);
		Play.Do("wait 50");
		Assert.Null(GameObject.Find("Counter"));
		string output = Play.Output.ToString();
		Assert.Equal(3, output.Split("oneshot countset").Length - 1);
		Assert.Equal(1, output.Split("oneshot countgo").Length - 1);
	}

	[Fact]
	public void BlockWavesComeInTheirBandsMoveLeftAndClearComboWhenNoBlockWasPassed()
	{
		Play.Game();
		StaticValue.Combo = 5;
		Transform small = GameObject.Find("SmallBlock(Clone)").transform, big = GameObject.Find("BigBlock(Clone)").transform;
		float speed = StaticValue.GameSpeed;
		Play.Until(() => small.position.x > 0);
		// The wave is placed at x = 4, and its first step of 0.05 × GameSpeed follows in the same frame.
		Assert.Equal(4f - 0.05f * speed, small.position.x, 4);
		Assert.Equal(small.position.x, big.position.x);
		Assert.InRange(small.position.y, 1f, 3.5f);
		Assert.InRange(big.position.y, -3.5f, -1f);
		Assert.Equal(0, StaticValue.Combo);
		StaticValue.GameSpeed = 2;
		Play.Do("wait 1");
		Assert.Equal(4f - 0.05f * (speed + 2), small.position.x, 4);
	}

	[Fact]
	public void ADogOnTheTailKillsTheCatAndStopsTheRun()
	{
		Play.Game();
		GameObject cat = GameObject.Find("Cat"), dog = GameObject.Find("Dog(Clone)");
		// Out of the body's reach, within the tail's.
		dog.transform.position = cat.transform.position - new Vector3(2.1f, 0, 0);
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
		Assert.Equal(blockX, small.position.x);
		Assert.True(cat.transform.position.x > x);
		GameObject.Find("Dog(Clone)").transform.position = cat.transform.position;
		Play.Do("wait 1");
		Assert.Single(Play.All("Dog(Clone)"));
	}
}
