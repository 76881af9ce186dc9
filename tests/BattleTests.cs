/*
 * Drives the battle through Scene's text commands and checks the printed event log and live
 * component state: waves, per-gun damage, coins, enemy behaviour and fire, and the end-of-level
 * pop-ups. Each test starts with Scene.Start, which rebuilds the scene for the chosen gun and
 * mission. Each Scene.Run returns only what that batch of commands printed.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
	[Fact]
	public void SceneStartsWithTheFirstWaveAtTheAttachPointsAndAnswersUnknownCommands()
	{
		Scene.Start();
		// The first wave stands at x -100, 0 and 100, all at z 100.
		string output = Scene.Run("wait 2.5");
		Assert.Contains("+ 1Enemy_0 at (-100.0, 0.0, 100.0)", output);
		Assert.Contains("+ 1Enemy_1 at (0.0, 0.0, 100.0)", output);
		Assert.Contains("+ 1Enemy_2 at (100.0, 0.0, 100.0)", output);
		output = Scene.Run("fly\nsend Nobody Foo");
		Assert.Contains("unknown command: fly", output);
		Assert.Contains("no object Nobody", output);
	}

	[Fact]
	public void FiringHitsTheEnemyInTheAimUntilItDiesAndIsCounted()
	{
		Scene.Start(gun: 0);
		// Dragging moves the aim, so -100 lines it up with 1Enemy_0 at x -100.
		Scene.Run("wait 0.2\ndrag -100 0");
		string output = Scene.Run("key F");
		Assert.Contains("Player sound Shot", output);
		Assert.Contains("Player/Gun/MuzzleFlash shown", output);
		Assert.Contains("1Enemy_0/Blood shown", output);
		Assert.Contains("1Enemy_0 anim canHit", output);
		var enemy = Scene.Get<CharacterMovement>("1Enemy_0");
		// Gun 0 takes 20 a hit: 100 drops to 80, and four more shots reach 0.
		Assert.Equal(80, enemy.EnemyHealth);
		output = Scene.Run("key F\nkey F\nkey F\nkey F");
		Assert.Contains("1Enemy_0 anim canDie1_", output);
		// Once dying, the enemy loses its collider and is removed about two seconds later.
		Assert.False(enemy.GetComponent<BoxCollider>().enabled);
		Assert.Contains("- 1Enemy_0", Scene.Run("wait 2.1"));
		Assert.Equal(2, GameSceneController.WavesCounter);
	}

	[Fact]
	public void OtherGunsTake35AndAMissHitsNothing()
	{
		Scene.Start(gun: 2);
		Scene.Run("wait 0.2");
		// A drag of 50 aims between the enemies at x 0 and 100, so nothing is hit; -150 then
		// returns the aim to x -100, where gun 2 takes 35 and leaves 65.
		Assert.DoesNotContain("Blood shown", Scene.Run("drag 50 0\nkey F"));
		Scene.Run("drag -150 0\nkey F");
		Assert.Equal(65, Scene.Get<CharacterMovement>("1Enemy_0").EnemyHealth);
	}

	[Fact]
	public void AHit1EnemyDrops11CoinsASecondLaterGone2SecondsAfter()
	{
		Scene.Start();
		Scene.Run("wait 0.2\ndrag -100 0\nkey F");
		// Eleven coins appear between 0.9 and 1.1 seconds after the hit, at the enemy's position,
		// and all are gone within 2.2 seconds more.
		Assert.DoesNotContain("Coin", Scene.Run("wait 0.9"));
		string output = Scene.Run("wait 0.2");
		Assert.Equal(11, Scene.Count(output, "+ Coin(Clone) at (-100.0, 0.0, 100.0)"));
		Assert.True(Scene.Get<Rigidbody>("Coin(Clone)").force.y >= 500);
		Assert.Equal(11, Scene.Count(Scene.Run("wait 2.2"), "- Coin(Clone)"));
	}

	[Fact]
	public void EnemiesFaceThePlayerShootAndHurtIt()
	{
		Scene.Start(mission: 2);
		Scene.Run("wait 1");
		var enemy = Scene.Get<CharacterMovement>("1Enemy_0");
		// In mission 2 the enemy turns to 135 degrees to face the player, and its texture name
		// must be one of the names in the listed string.
		Assert.Equal(135, enemy.transform.localEulerAngles.y, 1);
		Assert.Contains(enemy.EnemyBody.GetComponent<SkinnedMeshRenderer>().material.mainTexture.name, "Uniform2 Uniform3");
		string output = Scene.Run("wait 8");
		Assert.Contains("canShoot True", output);
		Assert.Contains("sound PlayerHit", output);
		Assert.True(Scene.Get<PlayerController>("Player").health < 100);
	}

	[Fact]
	public void SittersDuckAndStandAgainMoversStopAtAWaypoint()
	{
		Scene.Start();
		string output = Scene.Run("wait 6.5");
		var enemies = new CharacterMovement[3];
		for (int i = 0; i < 3; i++)
			enemies[i] = Scene.Get<CharacterMovement>("1Enemy_" + i);
		// Behaviour differs per enemy, so this runs only for a sitter, which is ducked with its
		// collider off at 6.5 seconds.
		if (enemies[0].enemyBehaviour == CharacterMovement.Behaviour.sitting)
			Assert.False(enemies[0].GetComponent<BoxCollider>().enabled);
		output += Scene.Run("wait 6.5");
		foreach (CharacterMovement enemy in enemies)
		{
			string name = enemy.gameObject.name;
			Assert.Contains(enemy.EnemyBody.GetComponent<SkinnedMeshRenderer>().material.mainTexture.name, "Uniform0 Uniform1");
			if (enemy.enemyBehaviour == CharacterMovement.Behaviour.sitting)
			{
				Assert.Contains(name + " anim canSit True", output);
				Assert.Contains(name + " anim canSit False", output);
			}
			else if (enemy.enemyBehaviour == CharacterMovement.Behaviour.standing)
				Assert.Equal(100, enemy.transform.position.z);
			else
				Assert.Contains(name + " anim can" + (enemy.enemyBehaviour == CharacterMovement.Behaviour.rolling ? "Roll" : "Run") + " False", output);
		}
	}

	[Fact]
	public void BulletFiresAtMostOnceASecondAndNeverWhenDead()
	{
		Scene.Start(gun: 1);
		Scene.Run("wait 1.2");
		// Two sends at the same moment fire only one bullet, and once gun 1 has killed the enemy
		// in three shots, no bullet fires.
		string output = Scene.Run("send 1Enemy_0 BulletInstantiate\nsend 1Enemy_0 BulletInstantiate");
		Assert.Equal(1, Scene.Count(output, "+ Bullet(Clone)"));
		Assert.Equal(1, Scene.Count(output, "1Enemy_0 sound EnemyShot"));
		Scene.Run("drag -100 0\nkey F\nkey F\nkey F\nwait 1.1");
		Assert.DoesNotContain("Bullet", Scene.Run("send 1Enemy_0 BulletInstantiate"));
	}

	[Fact]
	public void ADeadWaveBringsTheNextAndTheLastEndsInLevelClear()
	{
		Scene.Start(gun: 1);
		// Wave two appears 2.3 seconds after wave one dies, with the prefix 2.
		Assert.Contains("+ 2Enemy_0 at (-100.0, 0.0, 100.0)", Scene.Run(Scene.KillWave + "\nwait 2.3"));
		string output = Scene.Run(Scene.KillWave);
		Assert.Contains("2Enemy_2 anim canDie1_", output);
		Assert.DoesNotContain("+ Coin", output);
		output = Scene.Run("wait 2.1");
		// Completion shows two seconds after the last kill, and the clear pop-up follows three
		// seconds later with time stopped.
		Assert.Contains("LevelCompletion/Civilian_1 shown", output);
		Assert.Contains("LevelCompletion/Civilian_2 hidden", output);
		Assert.DoesNotContain("GameClear", output);
		output = Scene.Run("wait 3");
		Assert.Contains("analytics stand-in: screen GameClear", output);
		Assert.Contains("+ GamePopUp/GameClearPopUp(Clone)", output);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void AfterACiviliansDeathTheLastWaveEndsInGameOverNotClear()
	{
		Scene.Start(gun: 1, mission: 2);
		Scene.Run(Scene.KillWave + "\nwait 2.3\n" + Scene.KillWave + "\nwait 1.5");
		// The shot at (-40, -60) kills a civilian, which turns the final clear into game over.
		Assert.Contains("anim canDie1 True", Scene.Run("drag -40 -60\nkey F"));
		string output = Scene.Run("wait 4");
		Assert.Contains("LevelCompletion/Civilian_2 shown", output);
		Assert.Contains("+ GamePopUp/GameOverPopUp(Clone)", output);
		Assert.DoesNotContain("GameClear", output);
	}

	[Fact]
	public void EnoughEnemyHitsEndInGameOver()
	{
		Scene.Start();
		// Unanswered enemy fire empties health within 60 seconds, and afterwards the trigger fires
		// nothing.
		string output = Scene.Run("wait 60");
		Assert.Contains("+ GamePopUp/GameOverPopUp(Clone)", output);
		Assert.Contains("analytics stand-in: screen Game Over", output);
		Assert.True(Scene.Get<PlayerController>("Player").health <= 0);
		Assert.DoesNotContain("Shot", Scene.Run("key F"));
	}
}
