/*
 * Static fields shared by every script, so Score, HiScore, Combo, GameSpeed and the flags persist
 * across scene reloads.
 */
using UnityEngine;

public class StaticValue : MonoBehaviour {
	public static int Combo = 0;
	public static int Score = 0;
	public static int HiScore = 0;
	public static bool English = false;
	public static bool CBFlug = false;
	public static bool Cat_SmallByuned = false;
	public static bool Cat_Attacked = false;
	public static bool Cat_Dead = false;
	public static bool Rule_A = false;
	public static bool SoundOn = true;
	public static float GameSpeed = 1;
	public static int ContinuePoint = 3;
}
