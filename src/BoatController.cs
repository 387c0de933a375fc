/*
 * Moves the boat forward each frame while its anchor is up and the game runs, and handles touching
 * stars and the finish.
 */
using UnityEngine;

public class BoatController : MonoBehaviour
{
	public static BoatController instance;

	public bool isAnchorDown;
	public int dist;
	public float speed = 10;
	float travelled;

	void Start ()
	{
		instance = this;
	}

	void Update ()
	{
		if (!isAnchorDown && !GameManager.Instance.isGameOver) {
			transform.position = transform.TransformPoint (new Vector3 (0, 0, speed * Time.deltaTime));
			// travelled keeps the fractions, so 320 frames of 10/64 give dist 50.
			dist = (int)(travelled += speed * Time.deltaTime);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Star") {
			other.gameObject.SetActive (false);
			LevelManager.instance.CollectingElements--;
		}
		// The game-over check makes a second finish touch do nothing.
		if (other.gameObject.tag == "Finish" && !GameManager.Instance.isGameOver) {
			GameManager.Instance.isGameOver = true;
			InGameUI.instance.OnLevelComplete ();
		}
	}
}
