/*
 * Sets five of the shared key bindings in Awake, so they are set before scene scripts run Start.
 */
using UnityEngine;

public class PatchTouchesSceneAlnevan : MonoBehaviour {
	void Awake () {
		GlobalValues.upKey = KeyCode.Z;
		GlobalValues.downKey = KeyCode.S;
		GlobalValues.leftKey = KeyCode.Q;
		GlobalValues.rightKey = KeyCode.D;
		GlobalValues.drawKey = KeyCode.R;
	}
}
