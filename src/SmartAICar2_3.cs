using UnityEngine;

/// <summary>
/// AI truck; maxSpeed is its top speed, set by NewBehaviourScript1 at race start.
/// </summary>
public class SmartAICar2_3 : MonoBehaviour {

	public float maxSpeed;
}
