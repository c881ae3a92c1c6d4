using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static GameScene;

// the tests share the stand-in's one scene
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Builds the example's scene before each test; the tests drive it as the example does.</summary>
public abstract class SceneTests {
	protected EnnemisManager manager;
	protected playerInfo hero;
	protected BossScript boss;

	protected SceneTests(){
		GameScene.Build ();
		manager = GameScene.manager;
		hero = GameScene.player.GetComponent<playerInfo> ();
		boss = GameScene.boss.GetComponent<BossScript> ();
	}

	protected static void spawn(){
		GameScene.Step ();
		GameScene.Step ();
	}
	protected List<EnnemiScript> enemies(){
		List<EnnemiScript> list = new List<EnnemiScript> ();
		foreach (Transform enemi in manager.EnemiesParent.transform) {
			list.Add (enemi.GetComponent<EnnemiScript> ());
		}
		return list;
	}
	// the enemy of group 1, alone at its spawn point
	protected EnnemiScript far(){
		return enemies ().Find (e => e.idLocation == 1);
	}
	// the enemy of group 1, once it has seen the player in front of it
	protected EnnemiScript alerted(){
		spawn ();
		EnnemiScript first = far ();
		goNear (first, 0, -5);
		Assert.True (GameScene.RunUntil (() => first.alerteMode, 5));
		return first;
	}
	protected static GameObject projectile(){
		return GameObject.Find ("ScorpionProjectile(Clone)");
	}
	protected static void strike(MonoBehaviour script, float degat){
		goNear (script, 0, 1.5f);
		GameScene.Step ();
		GameScene.attack.attack (degat);
	}
	protected static StringWriter sounds(){
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		return output;
	}
}
