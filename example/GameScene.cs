/*
 * Builds the whole scene from code and runs it one step at a time for the example and the tests.
 * Build first clears the engine and the table of playing clips. It then creates the camera,
 * player, wall, hidden boss, the world with its enemy manager, and the templates registered under
 * resource paths. It sets each component's public fields and keeps the main objects in static
 * fields. Step advances the engine one fixed step, then fires the animation events due for each
 * spawned enemy and for the boss while it is active; RunUntil repeats Step. Build must run before
 * Step, which reads manager and boss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene in code, as the engine loads it (art and sound are blank placeholders),
/// and plays the animation events of the clips that the Animators' "state" asks for.
/// </summary>
public static class GameScene {
	public static GameObject player, world, boss, wall, panelGameOver, panelNbrEnnemi, panelBoss, panelFinish;
	public static AudioSource music;
	public static PlayerBasicAttack attack;
	public static EnnemisManager manager;
	public const int outsideMask = 8;//layer that Linecast mask 9 (layers 0 and 3) does not see

	public static void Build(){
		EngineHost.Clear ();
		playing.Clear ();
		GameObject camera = add ("Main Camera", 0, 0, null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		music = camera.AddComponent<AudioSource> ();
		// Order matters: changeMusic counts ids from 1, so id 1 plays music1 and id 2 plays
		// music2.
		camera.AddComponent<SoundManager> ().musics = new AudioClip[] { clip ("music1"), clip ("music2") };

		player = add ("Hero", 0, 0, null);
		player.tag = "Player";
		box (player, 1, false);
		playerInfo info = player.AddComponent<playerInfo> ();
		info.healthSlider = add ("HealthSlider", 0, 0, null).AddComponent<Slider> ();
		info.panelGameOver = panelGameOver = panel ("PanelGameOver", false);
		GameObject sounds = add ("Player", 0, 0, player.transform);
		sounds.AddComponent<AudioSource> ();
		PlayHeroSounds heroSounds = sounds.AddComponent<PlayHeroSounds> ();
		heroSounds.hurtSounds = new AudioClip[] { clip ("hurt1"), clip ("hurt2") };
		heroSounds.healSound1 = clip ("heal1");
		attack = zone ("AttackZone", player, 3).AddComponent<PlayerBasicAttack> ();

		wall = add ("Wall", 0, -8, null);
		wall.tag = "Wall";
		// Layer 3 is in mask 9, so a line cast towards the player can stop on this wall.
		wall.layer = 3;
		// A 20 by 1 box at y -8 spans x -10 to 10 and y -8.5 to -7.5, so a 2-unit boss touching it
		// from below has its centre near y -9.5.
		box (wall, 1, false).size = new Vector2 (20, 1);

		boss = add ("Boss", 0, -20, null);
		boss.tag = "Boss";
		boss.layer = outsideMask;
		box (boss, 2, false);
		boss.AddComponent<Animator> ();
		BossScript bossScript = boss.AddComponent<BossScript> ();
		bossScript.panelFinish = panelFinish = panel ("PanelFinish", false);
		bossScript.sliderLifeBoss = add ("BossSlider", 0, 0, null).AddComponent<Slider> ();
		zone ("Zone0", boss, 4).AddComponent<BossTrigger> ().idZone = 0;
		zone ("Zone1", boss, 10).AddComponent<BossTrigger> ().idZone = 1;
		zone ("Zone2", boss, 20).AddComponent<BossTrigger> ().idZone = 2;
		bossScript.zoneCac = zone ("ZoneCac", boss, 4);
		bossScript.zoneCac.AddComponent<CacAttackBoss> ();
		bossScript.zoneCourse = zone ("ZoneCourse", boss, 3);
		bossScript.zoneCourse.AddComponent<RunAttackBoss> ();
		bossScript.zoneCourse.SetActive (false);
		bossScript.zoneCacOverlay = add ("ZoneCacOverlay", 0, 0, boss.transform);
		bossScript.zoneCacOverlay.SetActive (false);
		// Hidden at start; Step fires no boss events while it stays inactive.
		boss.SetActive (false);

		// Each path is a name the scripts load: Resources.Load returns the object registered under
		// it.
		EngineHost.Register ("Ennemis/Egypte/Scorpion", enemy ("Scorpion"));
		EngineHost.Register ("Ennemis/Prehistoria/prehistoriaBasic", enemy ("prehistoriaBasic"));
		GameObject projectile = add ("ScorpionProjectile", 0, 0, null);
		projectile.layer = outsideMask;
		projectile.AddComponent<EnnemiProjectile> ();
		projectile.AddComponent<Rigidbody2D> ();
		box (projectile, 0.5f, true);
		EngineHost.Register ("Ennemis/Egypte/ScorpionProjectile", projectile);
		EngineHost.Register ("Ennemis/Blood", add ("Blood", 0, 0, null));
		GameObject bottle = add ("HealBottle", 0, 0, null);
		bottle.layer = outsideMask;
		bottle.AddComponent<healPlayer> ().soin = 20;
		box (bottle, 1, true);
		EngineHost.Register ("Ennemis/HealBottle", bottle);

		world = add ("World", 0, 0, null);
		world.AddComponent<PatchTouchesSceneAlnevan> ();
		manager = world.AddComponent<EnnemisManager> ();
		// The tests find group 0's enemies at the two points at y 10 and group 1's single enemy at
		// (20, 30).
		manager.spawnLocations = new List<GameObject> { add ("0", -3, 10, null), add ("0", 3, 10, null), add ("1", 20, 30, null) };
		manager.spawnLocationEnemiesMax = new List<int> { 2, 1 };
		// Empty, so no group spawns anew; a test adds group 1 to make it do so.
		manager.idSpawnLocationWhichAreIllimited = new List<int> ();
		manager.EnemiesParent = add ("Enemies", 0, 0, null);
		manager.Boss = boss;
		manager.panelNbrEnnemi = panelNbrEnnemi = panel ("PanelNbrEnnemi", true);
		manager.panelBoss = panelBoss = panel ("PanelBoss", false);
		manager.enemiesCount = add ("EnemiesCount", 0, 0, null).AddComponent<Text> ();
		testDegatEnnemi debug = world.AddComponent<testDegatEnnemi> ();
		debug.EnemisList = manager.EnemiesParent;
		// 100 equals an enemy's full life in the tests, so one call kills every enemy.
		debug.degatsCoup = 100;
	}

	/// <summary>
	/// Builds an enemy template: bite 10 and projectile 5 (the tests see life go from 100 to 90,
	/// then to 85), with detection zones of side 3, 8 and 14.
	/// </summary>
	static GameObject enemy(string name){
		GameObject e = add (name, 0, 0, null);
		e.tag = "EnemiBasic";
		e.layer = outsideMask;
		box (e, 1, false);
		e.AddComponent<Animator> ();
		EnnemiScript script = e.AddComponent<EnnemiScript> ();
		script.degatCac = 10;
		script.degatFire = 5;
		script.vitesseProjectile = 0.01f;
		zone ("Zone0", e, 3).AddComponent<EnnemiTrigger> ().idZone = 0;
		zone ("Zone1", e, 8).AddComponent<EnnemiTrigger> ().idZone = 1;
		zone ("Zone2", e, 14).AddComponent<EnnemiTrigger> ().idZone = 2;
		return e;
	}
	static GameObject add(string name, float x, float y, Transform parent){
		GameObject g = new GameObject (name);
		// Parenting first makes x and y an offset from the parent, or a world position when parent
		// is null.
		g.transform.SetParent (parent);
		g.transform.localPosition = new Vector3 (x, y);
		return g;
	}
	static BoxCollider2D box(GameObject g, float size, bool trigger){
		BoxCollider2D b = g.AddComponent<BoxCollider2D> ();
		b.size = new Vector2 (size, size);
		b.isTrigger = trigger;
		return b;
	}
	// a trigger box around its parent, on a layer that does not hide the player
	static GameObject zone(string name, GameObject parent, float size){
		GameObject z = add (name, 0, 0, parent.transform);
		z.layer = outsideMask;
		box (z, size, true);
		return z;
	}
	static GameObject panel(string name, bool active){
		GameObject p = add (name, 0, 0, null);
		p.SetActive (active);
		return p;
	}
	static AudioClip clip(string name){
		return new AudioClip { name = name };
	}

	// The clips' animation events by "state", spread over the clip, as the game's animations call them.
	const int clipSteps = 10;
	/// <summary>
	/// Each enemy state has one event, so it fires on the tenth step of the clip; states without an
	/// entry fire nothing.
	/// </summary>
	static readonly Dictionary<int, Action<EnnemiScript>[]> enemyClips = new Dictionary<int, Action<EnnemiScript>[]> {
		{ 0, new Action<EnnemiScript>[] { e => e.lancerDegatsCac () } },
		{ 1, new Action<EnnemiScript>[] { e => e.lancerProjectile () } },
		{ 4, new Action<EnnemiScript>[] { e => e.destroyEnnemi () } },
		{ 5, new Action<EnnemiScript>[] { e => e.finIsHit () } },
	};
	/// <summary>
	/// State 2's four events fire at steps (i + 1) * 10 / 4 with integer division: 2, 5, 7 and 10,
	/// so changeCacOverlayState runs at steps 2 and 7, around lancerCacDegat at step 5.
	/// </summary>
	static readonly Dictionary<int, Action<BossScript>[]> bossClips = new Dictionary<int, Action<BossScript>[]> {
		{ 2, new Action<BossScript>[] { b => b.changeCacOverlayState (), b => b.lancerCacDegat (), b => b.changeCacOverlayState (), b => b.finAnimationCac () } },
		{ 3, new Action<BossScript>[] { b => b.lancerLaCourseRun () } },
		{ 5, new Action<BossScript>[] { b => b.checkeEndHit () } },
		{ 6, new Action<BossScript>[] { b => b.finDuJeuVictoireLeBossEStMort () } },
	};
	static readonly Dictionary<Animator, int[]> playing = new Dictionary<Animator, int[]> ();//state, steps played

	/// <summary>One fixed step of the engine, then the animation events that are due.</summary>
	public static void Step(){
		// The engine step comes first, so the events follow the states the scripts set during it.
		EngineHost.Step ();
		foreach (Transform enemi in manager.EnemiesParent.transform) {
			play (enemi.GetComponent<EnnemiScript> (), enemyClips);
		}
		if (boss.activeInHierarchy) {
			play (boss.GetComponent<BossScript> (), bossClips);
		}
	}
	/// <summary>Steps until done() holds, at most the given number of steps; tells whether it holds.</summary>
	public static bool RunUntil(Func<bool> done, int most = 1000){
		// done is checked before each step, so a condition that already holds costs no step; most
		// caps the count, e.g. 10 allows at most 10 steps.
		for (int i = 0; i < most && !done (); i++) {
			Step ();
		}
		return done ();
	}

	// the player steps to the given offset from the script's object
	public static void goNear(MonoBehaviour script, float dx, float dy){
		player.transform.position = script.transform.position + new Vector3 (dx, dy);
	}
	public static int state(MonoBehaviour script){
		return script.GetComponent<Animator> ().GetInteger ("state");
	}

	// A clip starts when the state changes (the state an Animator holds when first seen is no new clip) and plays once.
	static void play<T>(T script, Dictionary<int, Action<T>[]> clips) where T : MonoBehaviour {
		Animator animator = script.GetComponent<Animator> ();
		int state = animator.GetInteger ("state");
		int[] clip;
		// On first sight the step count starts full at clipSteps, so the state the Animator
		// already holds plays nothing.
		if (!playing.TryGetValue (animator, out clip)) {
			playing [animator] = clip = new int[] { state, clipSteps };
		} else if (clip [0] != state) {
			clip [0] = state;
			clip [1] = 0;
		}
		Action<T>[] events;
		// A finished clip, or a state with no events, stops here without counting.
		if (clip [1] >= clipSteps || !clips.TryGetValue (state, out events)) {
			return;
		}
		clip [1]++;
		for (int i = 0; i < events.Length; i++) {
			if (clip [1] == (i + 1) * clipSteps / events.Length) {
				events [i] (script);
			}
		}
	}
}
