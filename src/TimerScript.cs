using UnityEngine;

/// <summary>
/// Race clock: the game time since the race scene started, as minutes:seconds.
/// </summary>
public class TimerScript : MonoBehaviour {

	public static string timerFormatted;
	private float startTime;

	void Start () {
		startTime = Time.time;
		timerFormatted = "00:00";
	}

	void Update () {
		int seconds = (int)(Time.time - startTime);
		timerFormatted = string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}
}
