using UnityEngine;

/// <summary>
/// Main menu; userlevel is the level the player chose.
/// </summary>
public class menu : MonoBehaviour {

	public static int userlevel;
}
