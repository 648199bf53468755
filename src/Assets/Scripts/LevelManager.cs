/*
 * Declares a one-value level enum and a static field of it.
 */
using UnityEngine;

public enum LEVEL { ONE }

[System.Serializable]
public class LevelManager : MonoBehaviour
{
	[System.NonSerialized]
	public static LEVEL current_level ;
}
