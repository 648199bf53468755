using UnityEngine;

[System.Serializable]
public class PlayerData : MonoBehaviour
{
	// The player's progress: the highest scene opened, 0 before the first run.
	public static int getLevel (){
	return PlayerPrefs.GetInt("Level");
	}
	
	/// <summary>
	/// Overwrites even with a lower level; Car_parked checks before calling.
	/// </summary>
	public static void SetLevel ( int level  ){
	PlayerPrefs.SetInt("Level", level);
	}
}
