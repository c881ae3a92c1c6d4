/*
 * Runs one scripted play-through of the built scene. It moves the player to set offsets from an
 * enemy or the boss, calls the attack directly, and steps with RunUntil until the expected change
 * shows, then prints one line read from the objects. The order matters, since each stage starts
 * from the lives, enemies and positions the previous one left.
 */
using System;
using UnityEngine;
using static GameScene;

/// <summary>
/// The start: builds the game's scene and plays it once, moving the player as a person would and
/// striking as the player's attack would; one line for each thing that happens, read from the objects.
/// </summary>
public static class Program {

	public static void Main(){
		GameScene.Build ();
		EnnemisManager manager = GameScene.manager;
		playerInfo hero = GameScene.player.GetComponent<playerInfo> ();
		// One step lets the scripts' start-up code run; the tests see the keys set only after it.
		GameScene.Step ();
		Console.WriteLine ("keys: up " + GlobalValues.upKey + ", down " + GlobalValues.downKey + ", left " + GlobalValues.leftKey + ", right " + GlobalValues.rightKey + ", draw " + GlobalValues.drawKey);
		GameScene.Step ();
		Console.WriteLine ("enemies spawned: " + manager.nbrTotalEnnemis () + " in " + manager.getNbrLocations () + " groups (" + manager.getNbrEnemisInOneLocation (0) + " + " + manager.getNbrEnemisInOneLocation (1) + "), count shown " + manager.enemiesCount.text);

		EnnemiScript first = null;
		foreach (Transform enemi in manager.EnemiesParent.transform) {
			first = first ?? enemi.GetComponent<EnnemiScript> ();
		}
		// 5 below: the player's 1-unit box reaches the enemy's 14-unit zone but not its 8-unit
		// one, whose edge is 4 away.
		goNear (first, 0, -5);
		GameScene.RunUntil (() => first.alerteMode, 10);
		Console.WriteLine ("the player is seen: alert " + first.alerteMode + ", enemy state " + state (first) + " (chase), music " + GameScene.music.clip.name);

		float life = hero.life;
		// 1.5 below, the player's box reaches into the enemy's 3-unit zone, whose edge is 1.5
		// away.
		goNear (first, 0, -1.5f);
		GameScene.RunUntil (() => hero.life < life, 50);
		Console.WriteLine ("bitten: life " + life + " -> " + hero.life + ", slider " + hero.healthSlider.value);

		life = hero.life;
		// 4 below is outside the 3-unit zone but inside the 8-unit one, where the enemy spits.
		goNear (first, 0, -4);
		GameScene.RunUntil (() => GameObject.Find ("ScorpionProjectile(Clone)") != null, 50);
		Console.WriteLine ("the enemies spit (state " + state (first) + ")");
		GameScene.RunUntil (() => GameObject.Find ("ScorpionProjectile(Clone)") == null, 100);
		Console.WriteLine ("the projectiles hit: life " + life + " -> " + hero.life);

		goNear (first, 0, -1.5f);
		GameScene.Step ();
		// 60 takes a 100-life enemy to 40; the second blow below kills it.
		GameScene.attack.attack (60);
		Console.WriteLine ("the player strikes: enemy life " + first.life + ", state " + state (first) + " (hit)");
		GameScene.RunUntil (() => !first.isHit, 20);
		GameScene.attack.attack (60);
		GameScene.Step ();
		GameObject bottle = GameObject.Find ("HealBottle(Clone)");
		Console.WriteLine ("struck again: enemy life " + first.life + ", state " + state (first) + " (death), blood " + (GameObject.Find ("Blood(Clone)") != null) + ", heal bottle " + (bottle != null));
		// The overloaded == reports a destroyed object as null.
		GameScene.RunUntil (() => first == null, 20);
		Console.WriteLine ("the enemy is gone: " + manager.nbrTotalEnnemis () + " left, count shown " + manager.enemiesCount.text + ", music " + GameScene.music.clip.name);

		life = hero.life;
		GameScene.player.transform.position = bottle.transform.position;
		GameScene.RunUntil (() => bottle == null, 5);
		Console.WriteLine ("the bottle heals and vanishes: life " + life + " -> " + hero.life);

		foreach (Transform enemi in manager.EnemiesParent.transform) {
			first = enemi.GetComponent<EnnemiScript> ();
		}
		goNear (first, 0, -5);
		GameScene.RunUntil (() => first.alerteMode, 10);
		Console.WriteLine ("the enemy of group " + first.idLocation + " sees the player: music " + GameScene.music.clip.name);
		GameScene.world.GetComponent<testDegatEnnemi> ().donnerDegatEnnemi ();
		GameScene.RunUntil (() => manager.nbrTotalEnnemis () == 0, 20);
		GameScene.Step ();
		Console.WriteLine ("the debug helper kills the rest: " + manager.nbrTotalEnnemis () + " left, music " + GameScene.music.clip.name + ", enemy count panel " + GameScene.panelNbrEnnemi.activeSelf + ", boss " + GameScene.boss.activeSelf + ", boss panel " + GameScene.panelBoss.activeSelf);

		BossScript boss = GameScene.boss.GetComponent<BossScript> ();
		// 6 above the boss at y -20, only its widest, 20-unit zone reaches the player's box.
		GameScene.player.transform.position = new Vector3 (0, -14);
		GameScene.RunUntil (() => state (boss) == 1, 10);
		Console.WriteLine ("the boss sees the player and walks (state " + state (boss) + ")");
		GameScene.RunUntil (() => state (boss) == 3, 100);
		Console.WriteLine ("it winds up its charge (state " + state (boss) + ")");
		life = hero.life;
		GameScene.RunUntil (() => boss.isStuck, 200);
		Console.WriteLine ("it charges through the player (life " + life + " -> " + hero.life + ") into the wall: stunned (state " + state (boss) + ") at y " + boss.transform.position.y);
		// Standing on the boss puts it inside the player's 3-unit attack zone.
		GameScene.player.transform.position = boss.transform.position;
		GameScene.Step ();
		// With 500 life, four strikes of 150 end at -100.
		while (boss.life > 0 && boss.isStuck) {
			GameScene.attack.attack (150);
			Console.WriteLine ("the player strikes the boss: life " + boss.life + ", slider " + boss.sliderLifeBoss.value + ", state " + state (boss));
			// Waits for the hit state 5 to end before the next strike.
			GameScene.RunUntil (() => state (boss) != 5, 20);
		}
		GameScene.RunUntil (() => GameScene.panelFinish.activeSelf, 20);
		Console.WriteLine ("the boss is dead (state " + state (boss) + "): victory panel " + GameScene.panelFinish.activeSelf);
	}
}
