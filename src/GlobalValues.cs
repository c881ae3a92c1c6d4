/*
 * Static key bindings and audio levels that any script can read. PatchTouchesSceneAlnevan writes
 * five of the keys.
 */
using UnityEngine;

public static class GlobalValues
{
	public static KeyCode upKey;
	public static KeyCode downKey;
	public static KeyCode leftKey;
	public static KeyCode rightKey;
	public static KeyCode drawKey;
	public static KeyCode lightKey;
	public static KeyCode special1;
	public static KeyCode special2;

	public static float musicLevel;
	public static float soundLevel;

}
