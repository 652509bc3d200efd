using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WaveTests
{
	static GameObject Block(int type)
	{
		GameObject g = Engine.Prefab("Block" + type);
		g.AddComponent<DodgeBlock>().type = type;
		return g;
	}

	[Fact]
	public void BlockWavesComeInTheirBandsMoveLeftAndClearComboWhenNoBlockWasPassed()
	{
		Engine.Scenes["waves"] = () =>
		{
			SpawnerYoYo s = new GameObject("Spawner").AddComponent<SpawnerYoYo>();
			s.G_DB_Small = Block(2);
			s.BigBlockPrefab = Block(1);
			s.DogPrefab = Block(0);
		};
		StaticValue.Cat_Dead = false;
		StaticValue.GameSpeed = 2;
		StaticValue.Combo = 5;
		Engine.Load("waves");
		Engine.Frame();
		Transform small = GameObject.Find("Block2(Clone)").transform, big = GameObject.Find("Block1(Clone)").transform;
		while (small.position.x < 0)
			Engine.Frame();
		Assert.Equal(0, StaticValue.Combo);
		// The wave is placed at x = 4, and its first step of 0.05 × GameSpeed follows in the same frame.
		Assert.Equal(4f - 0.1f, small.position.x, 3);
		Assert.Equal(small.position.x, big.position.x);
		Assert.InRange(small.position.y, 1f, 3.5f);
		Assert.InRange(big.position.y, -3.5f, -1f);
		Engine.Frame();
		Assert.Equal(4f - 0.2f, small.position.x, 3);
	}
}
