/// <summary>
/// Race state kept in statics so it lasts across scene loads; NewBehaviourScript1.Reset clears it.
/// </summary>
public class PlayerTimer {

	public static int levelNo;
	public static int _pos,_yourPos,_player1Pos,_player2Pos,_player3Pos;
	public static string _yourTime,_player1Time,_player2Time,_player3Time;
	public static int _damage;
}
