using UnityEngine;

/// <summary>
/// Finish-line collider that hands out race positions in the order vehicles touch it.
/// </summary>
public class GameFinishScript : MonoBehaviour {
	/// <summary>
	/// Read by NewBehaviourScript1.Update to show the finish screen once, and below so the player
	/// takes one place only; cleared on scene start and by Reset.
	/// </summary>
	public static bool comp=false;

	// Use this for initialization
	void Start () {
		comp = false;
	}

	void OnCollisionEnter(Collision _collision)
	{
	
		if (_collision.gameObject.tag == "Player" && !comp) {
			// Take the next free place, then advance it, so the first finisher gets 1 when Reset
			// set _pos to 1.
			PlayerTimer._yourPos=PlayerTimer._pos;
						PlayerTimer._pos++;
			PlayerTimer._yourTime=TimerScript.timerFormatted;
			if(Application.loadedLevelName=="Real Truck Racing desurt")
			{
			PlayerPrefs.SetInt("Rank",PlayerTimer._yourPos);
			}
			else if(Application.loadedLevelName=="RealTruckRacinghill")
			{
				Debug.Log("THe value of the PlayerTimer.levelNo"+PlayerTimer.levelNo);
				// Hill-scene ranks are keyed by levelNo; levels outside 2 to 4 save no rank.
				if(PlayerTimer.levelNo==2)
				{
					PlayerPrefs.SetInt("Rank_02",PlayerTimer._yourPos);
					Debug.Log("Comes in level1");
				}
				else if(PlayerTimer.levelNo==3)
				{
					PlayerPrefs.SetInt("Rank_03",PlayerTimer._yourPos);
					Debug.Log("Comes in level2");
				}
				else if(PlayerTimer.levelNo==4)
				{
					PlayerPrefs.SetInt("Rank_04",PlayerTimer._yourPos);
					Debug.Log("Comes in level3");
				}
			}
			comp=true;
		
		}
		else if(_collision.gameObject.tag == "AI")
		{
					// Only AI bodies named car1 or car2 get a place; others are frozen without
					// one.
					if(_collision.gameObject.name=="car1")
						{
						PlayerTimer._player1Pos=PlayerTimer._pos;
						PlayerTimer._pos ++;
						}
					if(_collision.gameObject.name=="car2")
						{
						PlayerTimer._player2Pos=PlayerTimer._pos;
						PlayerTimer._pos ++;
						}

			// Freezing the AI body keeps it from touching the line again and taking a second
			// place.
			_collision.gameObject.rigidbody.isKinematic=true;

		
		}
	}
}
