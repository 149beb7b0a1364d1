using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	[Theory]
	[InlineData(false, 8)]
	[InlineData(true, 12)]
	public void P1_Spawn_sets_life_to_max_after_the_start_delay(bool assassin, int max)
	{
		PlayerLoop.Reset();
		GameObject p = new GameObject("Player");
		p.tag = "Player";
		Player_Status status = p.AddComponent<Player_Status>();
		status.Assassino = assassin;
		Game.Frames(1);
		Assert.Equal(1, status.Hit_Point);
		Game.Frames(6);
		Assert.Equal(max, status.Max_Hit_Point);
		Assert.Equal(max, status.Hit_Point);
	}
}
