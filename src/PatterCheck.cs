using UnityEngine;
/// <summary>
/// Holds three static pattern flags, reset each scene so only pattern2 starts true.
/// </summary>
public class PatterCheck : MonoBehaviour {

	public static bool pattern1;
	/// <summary>
	/// Initialised true here too so reads before any Start see the same default.
	/// </summary>
	public static bool pattern2=true;
	public static bool pattern3;
	
	public GameObject lastPoint;

	// Use this for initialization
	void Start () {
		pattern1 = false;
		pattern2 = true;
		pattern3 = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
