/*
 * Holds the shared game-over flag and the coin total, which is read once from saved preferences.
 */
using UnityEngine;

public class GameManager
{
	public static readonly GameManager Instance = new GameManager ();

	public bool isGameOver;
	public int totalCoins = PlayerPrefs.GetInt ("totalCoins");
}
