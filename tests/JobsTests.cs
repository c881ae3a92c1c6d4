/*
 * Checks each behaviour of the game's scripts by driving the example scene. A test places the
 * player, calls attacks or damage methods, advances with Step or RunUntil, and asserts on lives,
 * animator states, counts, clone names and printed sounds. The expected numbers come from the
 * scene's setup: enemies have 100 life, bite for 10 and spit for 5, a bottle heals 20, and the
 * boss has 500 life.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static GameScene;

/// <summary>One test for each job of the scripts, through the example's scene and its loop.</summary>
public class JobsTests : SceneTests {

	[Fact]
	public void KeyLayoutIsSetInAwake(){
		// Blanking the keys first makes the assertion prove that one step sets them.
		GlobalValues.upKey = GlobalValues.downKey = GlobalValues.leftKey = GlobalValues.rightKey = GlobalValues.drawKey = KeyCode.None;
		GameScene.Step ();
		Assert.Equal (new[] { KeyCode.Z, KeyCode.S, KeyCode.Q, KeyCode.D, KeyCode.R }, new[] { GlobalValues.upKey, GlobalValues.downKey, GlobalValues.leftKey, GlobalValues.rightKey, GlobalValues.drawKey });
	}

	[Fact]
	public void WavesSpawnEachGroupsMaximumAtItsPoints(){
		// idMonstre 1 selects the prehistoriaBasic template, as the clone names show.
		manager.idMonstre = 1;
		spawn ();
		Assert.Equal (2, manager.getNbrLocations ());
		Assert.Equal (3, manager.nbrTotalEnnemis ());
		Assert.Equal (2, manager.getNbrEnemisInOneLocation (0));
		Assert.Equal (1, manager.getNbrEnemisInOneLocation (1));
		Assert.Equal ("3", manager.enemiesCount.text);
		Assert.Equal (3, enemies ().Count);
		foreach (EnnemiScript e in enemies ()) {
			Assert.Equal ("prehistoriaBasic(Clone)", e.gameObject.name);
			Assert.Equal (e.idLocation == 1 ? 30 : 10, e.transform.position.y);
			Assert.Contains (e.transform.position.x, e.idLocation == 1 ? new float[] { 20 } : new float[] { -3, 3 });
		}
	}

	[Fact]
	public void KillsCountDownAndRevealTheBoss(){
		spawn ();
		EnnemiScript first = far ();
		strike (first, 100);
		// Still 3 right after the blow: the enemy is removed only by later steps.
		Assert.Equal (3, manager.nbrTotalEnnemis ());
		Assert.True (GameScene.RunUntil (() => first == null, 20));
		Assert.Equal ("2", manager.enemiesCount.text);
		Assert.False (GameScene.boss.activeSelf);
		enemies ().ForEach (e => strike (e, 100));
		Assert.True (GameScene.RunUntil (() => manager.nbrTotalEnnemis () == 0, 20));
		Assert.Equal ("0", manager.enemiesCount.text);
		Assert.False (GameScene.panelNbrEnnemi.activeSelf);
		Assert.True (GameScene.boss.activeSelf);
		Assert.True (GameScene.panelBoss.activeSelf);
	}

	[Fact]
	public void AlertSwitchesTheMusicUntilTheEnemyDies(){
		EnnemiScript first = alerted ();
		// An alert plays music2; the death of the only alerted enemy brings back music1.
		Assert.Equal ("music2", GameScene.music.clip.name);
		first.addDegatEnemi (100);
		Assert.Equal ("music1", GameScene.music.clip.name);
		Assert.Equal (0, manager.nbrEnemisModeAlerte);
	}

	[Fact]
	public void EnemySeesChasesThenSearchesTheLastSeenPlace(){
		spawn ();
		EnnemiScript first = far ();
		goNear (first, 2, -5);
		Assert.True (GameScene.RunUntil (() => first.alerteMode, 5));
		Assert.Equal (2, state (first));
		// Worked: atan2(-5, 2) is about -68.2 degrees; adding 90 and wrapping gives about 21.8,
		// the rotation expected while chasing.
		Assert.Equal ((Math.Atan2 (-5, 2) * 180 / Math.PI + 90 + 360) % 360, first.transform.rotation.eulerAngles.z, 2);
		Assert.True (first.transform.position.y < 30);
		Vector3 seen = GameScene.player.transform.position;
		GameScene.player.transform.position = new Vector3 (0, -40);
		// With the player far off, the alert ends and the enemy searches (state 3) at the last
		// seen place.
		Assert.True (GameScene.RunUntil (() => !first.alerteMode, 500));
		Assert.Equal (3, state (first));
		Assert.True ((first.transform.position - seen).magnitude < 0.3f);
	}

	[Fact]
	public void EnemyBitesUpCloseAndSpitsFromAfar(){
		EnnemiScript first = alerted ();
		goNear (first, 0, -1.5f);
		// Bite: 100 - 10 = 90, in state 0.
		Assert.True (GameScene.RunUntil (() => hero.life == 90, 30));
		Assert.Equal (0, state (first));
		goNear (first, 0, -4);
		Assert.True (GameScene.RunUntil (() => projectile () != null, 30));
		Assert.Equal (1, state (first));
		// Projectile: 90 - 5 = 85, and the projectile is gone after hitting.
		Assert.True (GameScene.RunUntil (() => hero.life == 85, 60));
		Assert.Null (projectile ());
		// With onlyCac the enemy does not spit from 4 away and chases instead (state 2).
		first.onlyCac = true;
		GameScene.Step ();
		Assert.Equal (2, state (first));
	}

	[Fact]
	public void EnemyIsFrozenWhenHitAndDiesAtZero(){
		spawn ();
		EnnemiScript first = far ();
		strike (first, 30);
		Assert.Equal (70, first.life);
		GameScene.Step ();
		Assert.Equal (5, state (first));
		Assert.True (GameScene.RunUntil (() => !first.isHit, 20));
		Assert.Equal (3, state (first));
		// 70 more takes life from 70 to 0: death state 4, a blood stain and a heal bottle.
		GameScene.attack.attack (70);
		GameScene.Step ();
		Assert.Equal (4, state (first));
		Assert.NotNull (GameObject.Find ("Blood(Clone)"));
		Assert.NotNull (GameObject.Find ("HealBottle(Clone)"));
		// a hit during the death animation leaves no second stain
		GameObject.Find ("Blood(Clone)").name = "first stain";
		GameScene.attack.attack (70);
		GameScene.Step ();
		Assert.Null (GameObject.Find ("Blood(Clone)"));
	}

	[Fact]
	public void PlayerIsHurtAndHealedWithSounds(){
		spawn ();
		StringWriter output = sounds ();
		hero.addDegatPLayer (30);
		Assert.Equal (70, hero.life);
		// The slider holds the raw life, 100 - 30 = 70.
		Assert.Equal (70, hero.healthSlider.value);
		Assert.Contains ("sound: hurt", output.ToString ());
		strike (far (), 100);
		GameScene.Step ();
		GameObject bottle = GameObject.Find ("HealBottle(Clone)");
		GameScene.player.transform.position = bottle.transform.position;
		Assert.True (GameScene.RunUntil (() => bottle == null, 5));
		// The bottle adds 20: 70 + 20 = 90.
		Assert.Equal (90, hero.life);
		Assert.Contains ("sound: heal1", output.ToString ());
	}

	[Fact]
	public void PlayerAttackHurtsTheEnemiesInItsZone(){
		spawn ();
		strike (far (), 10);
		// Only the enemy of group 1, alone at (20, 30), is within reach of the strike; group 0's
		// two enemies at y 10 keep 100.
		enemies ().ForEach (e => Assert.Equal (e.idLocation == 1 ? 90 : 100, e.life));
	}

	[Fact]
	public void BossWalksBitesChargesIsStunnedAndDies(){
		GameScene.boss.SetActive (true);
		GameScene.player.transform.position = new Vector3 (0, -14);
		Assert.True (GameScene.RunUntil (() => state (boss) == 1, 5));
		GameScene.Step ();
		Assert.True (boss.transform.position.y > -20);
		goNear (boss, 0, 1.5f);
		// The overlay turns on at step 2 of state 2's clip, the bite (100 to 80) lands at step 5,
		// and state 3 follows.
		Assert.True (GameScene.RunUntil (() => boss.zoneCacOverlay.activeSelf, 10));
		Assert.Equal (2, state (boss));
		Assert.True (GameScene.RunUntil (() => hero.life == 80, 10));
		Assert.True (GameScene.RunUntil (() => state (boss) == 3, 10));
		Assert.False (boss.zoneCacOverlay.activeSelf);
		Assert.True (boss.isCac);
		Assert.True (GameScene.RunUntil (() => boss.isStuck, 200));
		// The charge does 50: 80 - 50 = 30.
		Assert.Equal (30, hero.life);
		Assert.Equal (4, state (boss));
		// The wall's bottom edge is at -8.5 and the boss's box reaches 1 above its centre, so it
		// stops near -9.5.
		Assert.InRange (boss.transform.position.y, -10.5f, -9.5f);
		for (int i = 0; i < 4; i++) {
			Assert.Equal (4, state (boss));
			strike (boss, 150);
			GameScene.RunUntil (() => state (boss) != 5, 20);
		}
		// 500 - 4 * 150 = -100; the slider is not clamped.
		Assert.Equal (-100, boss.sliderLifeBoss.value);
		Assert.Equal (6, state (boss));
		Assert.True (GameScene.RunUntil (() => GameScene.panelFinish.activeSelf, 20));
		// the stun's end does not wake the dead boss
		Assert.False (GameScene.RunUntil (() => state (boss) != 6 || !boss.actionEnCours, 600));
	}

	[Fact]
	public void DebugHelperHitsEveryEnemyByDegatsCoup(){
		spawn ();
		GameScene.world.GetComponent<testDegatEnnemi> ().degatsCoup = 30;
		GameScene.world.GetComponent<testDegatEnnemi> ().donnerDegatEnnemi ();
		enemies ().ForEach (e => Assert.Equal (70, e.life));
	}
}
