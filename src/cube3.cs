using UnityEngine;

/// <summary>
/// Wrong-way trigger cube: wrongWay holds while the "Player" body is inside it.
/// </summary>
public class cube3 : MonoBehaviour {

	public static bool wrongWay;
	public static bool nowreset;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			wrongWay = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			wrongWay = false;
		}
	}
}
