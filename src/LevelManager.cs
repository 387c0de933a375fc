/*
 * Runs the level countdown and collected-items counter. Start records the start time, shows the
 * selected ship and clears the game-over flag. Update then redraws the texts each frame and
 * triggers level failure when time runs out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	public GameObject[] Ships;
	public int LevelTime = 150, CollectingElements;
	public static LevelManager instance = null;

	public int start_time;
	private int total_star;
	int min;
	int sec;
    int time_left;

	// Use this for initialization
	void Start ()
	{
		instance = this;
		total_star = CollectingElements;
		time_left = LevelTime;
		start_time = (int)Time.time;
		Ships [GlobalVariables.iCurrentShipSelected].SetActive (true);
		Camera.main.GetComponent<CameraSmoothFollowWithRotation> ().enabled = true;
		GameManager.Instance.isGameOver = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (InGameUI.instance.star_text) {
			InGameUI.instance.star_text.text = " " + (total_star -  CollectingElements) + "/" + total_star;
		}

        if (time_left > 0)
        {
            
				if (!GameManager.Instance.isGameOver) {
						// For example, LevelTime 150 with 75 whole seconds elapsed gives 75, shown
						// as "01:15". This value freezes once the game is over.
						time_left = LevelTime - ((int)Time.time - start_time);
						min = time_left / 60;
						sec = time_left % 60;
				}
            InGameUI.instance.Time_text.text = "Time "+min.ToString("00")+":"+sec.ToString("00");
        }
		else 
		{
			// The flag makes the fail path run only once.
			if (!GameManager.Instance.isGameOver)
			{
				GameManager.Instance.isGameOver = true;
				Debug.Log ("Timer OFF");
				SoundManager.instance.GameOverSound ();
				InGameUI.instance.OnLevelFail ();
			}
		}

	}
}
