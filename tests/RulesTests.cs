/*
 * Checks the rules the behaviours depend on: sight blocked by the wall, the music switching on the
 * first alert and after the last withdrawn, unlimited respawns, life bounds, the boss's stun
 * window and projectiles stopping on walls, all through the example scene.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static GameScene;

/// <summary>The rules that the jobs rest on.</summary>
public class RulesTests : SceneTests {

	[Fact]
	public void AWallBetweenHidesThePlayer(){
		spawn ();
		EnnemiScript first = far ();
		// The wall, on a layer the sight line sees, now lies 2 below the enemy, between it and the
		// player 5 below.
		GameScene.wall.transform.position = first.transform.position + new Vector3 (0, -2);
		goNear (first, 0, -5);
		for (int i = 0; i < 20; i++) {
			GameScene.Step ();
		}
		Assert.False (first.alerteMode);
		Assert.Equal (30, first.transform.position.y);
		Assert.Null (GameScene.music.clip);
	}

	[Fact]
	public void MusicSwitchesOnTheFirstAlertAndTheLastWithdrawn(){
		spawn ();
		StringWriter output = sounds ();
		// (0, 5) is 5 below both group 0 enemies at y 10, so both see the player.
		GameScene.player.transform.position = new Vector3 (0, 5);
		Assert.True (GameScene.RunUntil (() => manager.nbrEnemisModeAlerte == 2, 5));
		enemies ().Find (e => e.alerteMode).addDegatEnemi (100);
		Assert.Equal (1, manager.nbrEnemisModeAlerte);
		// Music2 starts once, on the first alert, and music1 waits until the last alerted enemy is
		// gone.
		Assert.Single (Regex.Matches (output.ToString (), "sound: music2"));
		Assert.DoesNotContain ("music1", output.ToString ());
		enemies ().Find (e => e.alerteMode).addDegatEnemi (100);
		Assert.Contains ("sound: music1", output.ToString ());
	}

	[Fact]
	public void AnUnlimitedGroupSpawnsAnewAndKeepsTheBossHidden(){
		manager.idSpawnLocationWhichAreIllimited.Add (1);
		spawn ();
		GameScene.world.GetComponent<testDegatEnnemi> ().donnerDegatEnnemi ();
		Assert.True (GameScene.RunUntil (() => manager.getNbrEnemisInOneLocation (0) == 0, 20));
		GameScene.Step ();
		// Group 0 is empty and not refilled, while unlimited group 1 has one new enemy at full
		// life, so the boss stays hidden.
		EnnemiScript fresh = Assert.Single (enemies ());
		Assert.Equal (1, fresh.idLocation);
		Assert.Equal (100, fresh.life);
		Assert.Equal ("1", manager.enemiesCount.text);
		Assert.False (GameScene.boss.activeSelf);
		Assert.True (GameScene.panelNbrEnnemi.activeSelf);
	}

	[Fact]
	public void LifeStopsAtZeroForGameOverAndHealingAt100(){
		GameScene.Step ();
		hero.addDegatPLayer (30);
		Assert.False (GameScene.panelGameOver.activeSelf);
		hero.addDegatPLayer (100);
		Assert.Equal (0, hero.life);
		Assert.Equal (0, hero.healthSlider.value);
		Assert.True (GameScene.panelGameOver.activeSelf);
		hero.addVie (150);
		// Healing stops at 100: 0 + 150 gives 100.
		Assert.Equal (100, hero.life);
	}

	[Fact]
	public void BossIgnoresHitsUnlessStunnedAndWaitsBeforeChargingAgain(){
		GameScene.boss.SetActive (true);
		GameScene.Step ();
		strike (boss, 100);
		Assert.Equal (500, boss.life);
		Assert.True (GameScene.RunUntil (() => boss.isStuck, 300));
		float stuck = Time.time;
		Assert.True (GameScene.RunUntil (() => state (boss) == 3, 1000));
		// The boss charges again only after tempStuck plus tempEntreRun; 0.01 allows for the
		// 0.02-second steps.
		Assert.True (Time.time - stuck >= boss.tempStuck + boss.tempEntreRun - 0.01f);
	}

	[Fact]
	public void AProjectileVanishesOnAWall(){
		EnnemiScript first = alerted ();
		goNear (first, 0, -4);
		Assert.True (GameScene.RunUntil (() => projectile () != null, 30));
		GameScene.wall.transform.position = first.transform.position + new Vector3 (0, -2);
		Assert.True (GameScene.RunUntil (() => projectile () == null, 30));
		Assert.Equal (100, hero.life);
	}
}
