/*
 * Checks the scene outside combat damage: the gun unlock pop-up, civilians arriving, calling out
 * and leaving, the delayed game over after a civilian is shot, pausing, and the camera's drag
 * bounds. Each test rebuilds the scene through Scene.Start.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
	[Fact]
	public void GunPopUpYesUnlocksTheGunAndANoAfterItClosesThePopUp()
	{
		Scene.Start(gun: 2);
		Assert.Contains("GunPopUp/ConfirmationPanel shown", Scene.Run("wait 0.1"));
		string output = Scene.Run("send GunPopUp YesBtn");
		Assert.Contains("GunPopUp/CongratulationPanel shown", output);
		// Yes stores Gun_2 as 1, and a later No only hides the pop-up without taking the unlock
		// back.
		Assert.Equal(1, PlayerPrefs.GetInt("Gun_2"));
		Assert.Contains("GunPopUp hidden", Scene.Run("send GunPopUp NoBtn"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gun_2"));
	}

	[Fact]
	public void CiviliansComeAtTheLevelsFreePointsCallOutAndLeaveFreeingTheirPoint()
	{
		Scene.Start(mission: 2);
		string output = Scene.Run("wait 4.1");
		// In mission 2, civilians take the points at x -40 and 40, and none is placed at x 80.
		Assert.Contains("_0 at (-40.0, -60.0, 80.0)", output);
		Assert.Contains("_1 at (40.0, -60.0, 80.0)", output);
		Assert.DoesNotContain("80.0, -60.0", output);
		GameObject civilian = GameObject.FindGameObjectWithTag("Civilian");
		Assert.Contains(civilian.name + " anim canShout", output);
		output = Scene.Run("wait 2.5");
		Assert.DoesNotContain("+ Civilian", output);
		Assert.Contains(civilian.name + " sound", output);
		// After calling out, the civilian plays a sound and turns to 153.4 degrees. Within two
		// more seconds it sits and is removed, and a new one takes the freed point at x -40.
		Assert.Equal(153.4, civilian.transform.localEulerAngles.y, 1);
		output = Scene.Run("wait 2");
		Assert.Contains(civilian.name + " anim canSit True", output);
		Assert.Contains("- " + civilian.name, output);
		Assert.Contains("_0 at (-40.0, -60.0, 80.0)", output);
	}

	[Fact]
	public void AShotCivilianDiesSilentAndTheGameIsOver4SecondsLater()
	{
		Scene.Start();
		Scene.Run("wait 3.5");
		string name = GameObject.FindGameObjectWithTag("Civilian").name;
		string output = Scene.Run("drag -80 -60\nkey F\nwait 0.1");
		Assert.Contains(name + " anim canDie1 True", output);
		Assert.Contains(name + " sound stopped", output);
		Assert.Contains("+ GamePopUp/CivilianKilledMsg(Clone)", output);
		output = Scene.Run("wait 3");
		Assert.DoesNotContain(name + " sound", output);
		// The game-over pop-up comes between 3.1 and 4.2 seconds after the shot, not before.
		Assert.DoesNotContain("GameOver", output);
		output = Scene.Run("wait 1.1");
		Assert.Contains("+ GamePopUp/GameOverPopUp(Clone)", output);
		Assert.Contains("analytics stand-in: screen Game Over", output);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseHidesTheGunStopsTimeAndShowsThePopUpAndAnAd()
	{
		Scene.Start();
		Scene.Run("wait 1");
		string output = Scene.Run("send GamePopUp PauseBtnClicked");
		Assert.Contains("Player/Gun hidden", output);
		Assert.Contains("+ GamePopUp/PausePopUp(Clone)", output);
		Assert.Contains("ads stand-in: no video ad", output);
		Assert.Contains("analytics stand-in: screen Game Pause", output);
		Assert.Equal(0, Time.timeScale);
		// With time stopped, waiting and firing spawn nothing, and the enemy keeps full health.
		Assert.DoesNotContain("+ ", Scene.Run("wait 5\ndrag -100 0\nkey F"));
		Assert.Equal(100, Scene.Get<CharacterMovement>("1Enemy_0").EnemyHealth);
	}

	[Fact]
	public void DragMovesTheCameraWithinItsBounds()
	{
		Scene.Start();
		Scene.Run("drag 30 20");
		Transform camera = GameObject.Find("MainCamera").transform;
		// Drag moves the camera by its amount, clamped to ±199 on x and ±159 on y, so 30 plus 1000
		// stops at 199.
		Assert.Equal((30f, 20f), (camera.localPosition.x, camera.localPosition.y));
		Scene.Run("drag 1000 1000");
		Assert.Equal((199f, 159f), (camera.localPosition.x, camera.localPosition.y));
		Scene.Run("drag -2000 -2000");
		Assert.Equal((-199f, -159f), (camera.localPosition.x, camera.localPosition.y));
	}
}
