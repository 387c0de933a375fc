/*
 * Plays the horn and game-over sources assigned to it; it is reachable through instance after
 * Start.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioSource horn, gameOver;

	void Start ()
	{
		instance = this;
	}

	public void BlowHorn ()
	{
		horn.Play ();
	}

	public void GameOverSound ()
	{
		gameOver.Play ();
	}
}
