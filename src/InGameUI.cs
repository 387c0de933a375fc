/*
 * Drives the in-game buttons and end-of-level popups. OnClick dispatches on a button string to
 * pause, resume, toggle sound, restart or leave through the Loading scene. OnLevelComplete and
 * OnLevelFail fill the result popups and may schedule ShowAds two seconds later. The static
 * instance is only set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class InGameUI : MonoBehaviour
{
	public static InGameUI instance;

	public GameObject PausePopUp;
	public GameObject LC_PopUp, LF_PopUp;

	public Text LC_Coins, LC_TotalCoins, LC_Distance, LF_Coins, LF_TotalCoins, LF_Distance, Time_text, star_text;

	/// <summary>
	/// Static, so the ad cooldown carries across scene reloads. Starting at -60 with a 60 second
	/// Adtimer means the first ShowAds passes once Time.time is above 0.
	/// </summary>
	public static float currentTime = -60;
	private float Adtimer = 60;

	void Start ()
	{
		instance = this;
	}

	void Update ()
	{
	}

	public void AnchorDown ()
	{
		BoatController.instance.isAnchorDown = true;
	}

	public void AnchorUp ()
	{
		BoatController.instance.isAnchorDown = false;
	}

	public void OnClick (string str)
	{
		if (str == "Horn") {
			SoundManager.instance.BlowHorn ();
		}

		if (str == "Pause") {
			PausePopUp.SetActive (true);
			// Time.timeScale is global and carries into the next scene, so every branch that
			// leaves the pause popup sets it back to 1.
			Time.timeScale = 0.0f;
		}

		if (str == "pHome") {
			Time.timeScale = 1.0f;
			// The destination is stored before switching to the Loading scene instead of loading
			// Menu directly.
			GlobalVariables.sSceneToBeLoaded = "Menu";
			SceneManager.LoadScene ("Loading");
		}

		if (str == "pRetry") {
			Time.timeScale = 1.0f;
			SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
		}

		if (str == "pSound") {
			AudioListener.pause = !AudioListener.pause;
		}

		if (str == "pClose") {
			Time.timeScale = 1.0f;
			PausePopUp.SetActive (false);
		}

		if (str == "LF_Retry") {
			GameManager.Instance.isGameOver = false;
			SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
		}

		if (str == "LF_Close") {
			GameManager.Instance.isGameOver = false;
			GlobalVariables.sSceneToBeLoaded = "Menu";
			SceneManager.LoadScene ("Loading");
		}

		if (str == "LC_Next") {
			GameManager.Instance.isGameOver = false;
			GlobalVariables.sSceneToBeLoaded = "Upgrade";
			SceneManager.LoadScene ("Loading");
		}

		if (str == "LC_Close") {
			GameManager.Instance.isGameOver = false;
			GlobalVariables.sSceneToBeLoaded = "Menu";
			SceneManager.LoadScene ("Loading");
		}

	}


	public void OnLevelComplete ()
	{
		SoundManager.instance.GameOverSound ();
		LC_PopUp.SetActive (true);
		// Levels wrap around. For example, with iTotalLevels 10, finishing level 10 makes it 11
		// and then resets it to 1.
		GlobalVariables.iCurrentLevel++;
		if (GlobalVariables.iCurrentLevel > GlobalVariables.iTotalLevels) {
			GlobalVariables.iCurrentLevel = 1;
		}

		GameManager.Instance.totalCoins += 100;
		PlayerPrefs.SetInt ("totalCoins", GameManager.Instance.totalCoins);
		// Distance is shown as dist divided by 500. For example, dist 1250 gives "2.50 Km".
		LC_Distance.text = ((float)BoatController.instance.dist / 500).ToString ("0.00") + " Km";
		LC_Coins.text = "100";
		LC_TotalCoins.text = GameManager.Instance.totalCoins.ToString ();
		// The unlock count grows by one only when the new current level is past it, so replaying
		// an earlier level unlocks nothing.
		if (GlobalVariables.iCurrentLevel > PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels)) {
			PlayerPrefs.SetInt (GlobalVariables.sTotalUnlockedLevels, PlayerPrefs.GetInt (GlobalVariables.sTotalUnlockedLevels) + 1);
		}
		if (PlayerPrefs.GetInt (GlobalVariables.NoAdsDone) != 1) {
			Invoke ("ShowAds", 2f);
		}
	}

	public void OnLevelFail ()
	{
		LF_PopUp.SetActive (true);
		LF_Distance.text = ((float)BoatController.instance.dist / 500).ToString ("0.00") + " Km";
		LF_Coins.text = "0";
		LF_TotalCoins.text = GameManager.Instance.totalCoins.ToString ();
		if (PlayerPrefs.GetInt (GlobalVariables.NoAdsDone) != 1) {
			Invoke ("ShowAds", 2f);
		}
	}

	void ShowAds ()
	{
		// For example, after an ad check at 100 seconds, the next one passes only after 160.
		// currentTime updates even when no ad was ready.
		if (Time.time > currentTime + Adtimer) {
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
			currentTime = Time.time;
		}
	}
}
