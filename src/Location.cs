/*
 * Holds one spawn location: its id, the spawn point objects sharing that id, the number spawned at
 * start, whether a killed enemy is replaced, and the live count. EnnemisManager raises that count
 * on each spawn and lowers it on each death. Each property reads and writes its field with no
 * checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class Location{
	private int _id;
	private List<GameObject> _spawnLocation;
	private int _nbrEnnemisMax;
	private bool _illimitedEnnemis;
	private int _nbrEnnemisActuel;
	public Location(int unId, int unNbrEnnemisMax){
		_id = unId;
		_spawnLocation = new List<GameObject> ();
		_nbrEnnemisMax = unNbrEnnemisMax;
		_nbrEnnemisActuel = 0;
		_illimitedEnnemis = false;
	}

	public int nbrEnnemisActuel {
		get {
			return _nbrEnnemisActuel;
		}
		set {
			_nbrEnnemisActuel = value;
		}
	}

	public bool illimitedEnnemis {
		get {
			return _illimitedEnnemis;
		}
		set {
			_illimitedEnnemis = value;
		}
	}

	public int nbrEnnemisMax {
		get {
			return _nbrEnnemisMax;
		}
		set {
			_nbrEnnemisMax = value;
		}
	}

	public List<GameObject> spawnLocation {
		get {
			return _spawnLocation;
		}
		set {
			_spawnLocation = value;
		}
	}

	public int id {
		get {
			return _id;
		}
		set {
			_id = value;
		}
	}

}
