/*
 * Spawns and counts regular enemies per location and unlocks the boss. Start groups spawn point
 * objects by the integer in their names into Location entries, marks the listed ids as unlimited,
 * and fills each location up to its max at random points. Each enemy carries its location id,
 * which killAnEnemi uses to lower the count, respawn for unlimited locations and update the
 * counter text. When the total reaches zero, it hides the count panel and shows the boss and its
 * panel. It also counts alerted enemies to pick the music.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EnnemisManager : MonoBehaviour {
	public List<GameObject> spawnLocations;
	public List<int> spawnLocationEnemiesMax;
	public List<int> idSpawnLocationWhichAreIllimited;
	public GameObject EnemiesParent;
	public int idMonstre;
	public List<Location> _ListLocation = new List<Location>();
	public int nbrEnemisModeAlerte;
	//Boss
	public GameObject Boss;
	public GameObject panelNbrEnnemi;
	public GameObject panelBoss;
	//UI
	public Text enemiesCount;
	string _ennemiASpawn;
	void Start () {
		_ennemiASpawn = "Ennemis/Egypte/Scorpion";

		// Unknown idMonstre values fall back to the scorpion prefab path.
		switch(idMonstre){
		case 0:
			_ennemiASpawn = "Ennemis/Egypte/Scorpion";
			break;
		case 1:
			_ennemiASpawn = "Ennemis/Prehistoria/prehistoriaBasic";
			break;
		default:
			_ennemiASpawn = "Ennemis/Egypte/Scorpion";
			break;
		}

		foreach (GameObject spawnLocation in spawnLocations) {
			bool dejaCree = false;
			foreach (Location A_spawn in _ListLocation) {
				// Spawn point names must parse as integers, or int.Parse throws. Points that share
				// a name join the same Location.
				if (A_spawn.id == int.Parse (spawnLocation.name)) { // le spawn existe donc on l'ajoute
					dejaCree = true;
					A_spawn.spawnLocation.Add (spawnLocation);
				}
			}
			if (!dejaCree) {
				int idLocation = int.Parse (spawnLocation.name);
				// The max list is indexed by the id itself, so a point named "2" reads element 2,
				// and every id needs a matching entry.
				Location unLocation = new Location (idLocation, spawnLocationEnemiesMax [idLocation]);
				unLocation.spawnLocation.Add (spawnLocation);
				_ListLocation.Add (unLocation);
			}
		}
		foreach (int i in idSpawnLocationWhichAreIllimited) { //transforme les spawns illimités
			foreach (Location A_spawn in _ListLocation) {
				if (A_spawn.id == i) {
					A_spawn.illimitedEnnemis = true;
				}
			}
		}
		foreach (Location A_spawn in _ListLocation) { //lancement du spawn des ennemis
			for (int i = 0; i < A_spawn.nbrEnnemisMax; i++) {
				// Raised once per spawn so the count matches the enemies alive.
				A_spawn.nbrEnnemisActuel++;
				// Random.Range with integers excludes its upper bound, so the index runs from 0 to
				// Count - 1 over this location's points.
				GameObject ennemi = Instantiate (Resources.Load (_ennemiASpawn), A_spawn.spawnLocation [Random.Range (0, A_spawn.spawnLocation.Count)].transform.position, Quaternion.identity) as GameObject;
				ennemi.transform.GetComponent<EnnemiScript> ().idLocation = A_spawn.id;
				ennemi.transform.SetParent (EnemiesParent.transform);
			}
		}
		//UI
		enemiesCount.text = nbrTotalEnnemis().ToString();
	}

	public void killAnEnemi(int idLocation){
		foreach (Location A_spawn in _ListLocation) {
			if (A_spawn.id == idLocation) {
				A_spawn.nbrEnnemisActuel--;
				// A respawn puts the count straight back, so an unlimited location stays at its
				// level and the total can't reach zero while one holds enemies.
				if (A_spawn.illimitedEnnemis) {
					A_spawn.nbrEnnemisActuel++;
					GameObject ennemi = Instantiate (Resources.Load (_ennemiASpawn), A_spawn.spawnLocation [Random.Range (0, A_spawn.spawnLocation.Count)].transform.position, Quaternion.identity) as GameObject;
					ennemi.transform.GetComponent<EnnemiScript> ().idLocation = A_spawn.id;
					ennemi.transform.SetParent (EnemiesParent.transform);
				}
			}
		}
		enemiesCount.text = nbrTotalEnnemis().ToString();

		if (nbrTotalEnnemis () <= 0) {
			panelNbrEnnemi.SetActive (false);
			Boss.transform.gameObject.SetActive (true);
			panelBoss.SetActive (true);
		}
			

	}

	public void setAlerteMode(bool modeAlerte){
		if (modeAlerte) {
			nbrEnemisModeAlerte++;
			// The music changes only when the count crosses 0 and 1. With three alerts and two
			// releases, the alert music keeps playing.
			if (nbrEnemisModeAlerte == 1) {
				Camera.main.GetComponent<SoundManager> ().changeMusic(2);
			}
		} else {
			nbrEnemisModeAlerte--;
			if (nbrEnemisModeAlerte == 0) {
				Camera.main.GetComponent<SoundManager> ().changeMusic(1);
			}
		}
	}

	public int getNbrLocations(){
		return _ListLocation.Count;
	}
	public int nbrTotalEnnemis(){//retourne le nbr total des elements qui ont dans les spawn points
		int nbr = 0;
		foreach (Location A_spawn in _ListLocation) {
			nbr += A_spawn.nbrEnnemisActuel;
		}
		return nbr;
	}
	public int getNbrEnemisInOneLocation(int idLocation){
		int nbr = 0;
		foreach (Location A_spawn in _ListLocation) {
			if (A_spawn.id == idLocation) {
				nbr += A_spawn.nbrEnnemisActuel;
			}
		}
		return nbr;
	}
}
