using UnityEngine;

/// <summary>
/// Process-wide key bindings and volume levels; they stay at default values until some script
/// assigns them.
/// </summary>
public static class GlobalValues
{
	public static UnityEngine.KeyCode upKey;
	public static UnityEngine.KeyCode downKey;
	public static UnityEngine.KeyCode leftKey;
	public static UnityEngine.KeyCode rightKey;
	public static UnityEngine.KeyCode drawKey;
	public static UnityEngine.KeyCode lightKey;
	public static UnityEngine.KeyCode special1;
	public static UnityEngine.KeyCode special2;

	public static float musicLevel;
	public static float soundLevel;

}
