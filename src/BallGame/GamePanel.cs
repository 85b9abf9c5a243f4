/*
 * Runs the in-level HUD. It reports the level start to analytics, and each frame it copies
 * DrawingManager.cloneNumber into the step label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace BallGame{
public class GamePanel : MonoBehaviour {

	public Text stepText;

	// Use this for initialization
	void Start () {
		int levelID = DataManager.SelectLevelID;
		LPAnalysicManager.StartLevel (levelID);
		LPAnalysicManager.Event ("StartLevel", "Level:" + levelID);

		// A per-level PlayerPrefs flag makes StartLevelUnit fire only on the first play of each
		// level on this device.
		string levelStateKey = "HavePlay"  + levelID;
		if (PlayerPrefs.GetInt (levelStateKey, 0) == 0) {
			LPAnalysicManager.Event ("StartLevelUnit", "Level:" + levelID);
			PlayerPrefs.SetInt(levelStateKey,1);
			PlayerPrefs.Save();
		}
	}
	
	// Update is called once per frame
	void Update () {
		stepText.text = string.Empty + DrawingManager.cloneNumber; 
	}
		

	/// <summary>
	/// Records the replay as a failed level and lets LPADManager's replay counter decide whether an
	/// ad is due. It then reloads the current scene.
	/// </summary>
	public void ReplayButton()
	{
		LPAnalysicManager.FailLevel (DataManager.SelectLevelID);
		LPADManager.ShowReplayInterstitial ();
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void MenuButton()
	{		
		SceneManager.LoadScene ("HomeMenu");
	}
}
}
