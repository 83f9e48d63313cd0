using UnityEngine;

/// <summary>
/// The player's truck controller; Speed is in km/h.
/// </summary>
public class CarControllerV2 : MonoBehaviour {

	public float Speed
	{
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}
}
