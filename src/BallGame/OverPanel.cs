/*
 * Shows the level-complete panel. Show records the step count as a possible best, marks the level
 * passed, reports the finish, and after one second lets LPADManager's over counter decide on an
 * ad. Next moves SelectLevelID forward and loads that level's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace BallGame{
public class OverPanel : MonoBehaviour {

	public Text currentStepLabel;
	public Text bestStepLabel;
	public Text levelLabel;

	private int levelID;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Show()
	{
		gameObject.SetActive (true);

		levelID = DataManager.SelectLevelID;

		int step = DrawingManager.cloneNumber;
		currentStepLabel.text = string.Format("{0}步",step);
		// The best label is read after this save, so it already shows the new best when this run
		// beat the old one.
		bool isBest = DataManager.SetLevelBestStep (levelID, step);
		bestStepLabel.text = string.Format ("{0}步",DataManager.GetLevelBestStep (levelID));
		levelLabel.text = "Level_" + DataManager.SelectLevelID;



		DataManager.SetLevelPass (DataManager.SelectLevelID);

		LPAnalysicManager.FinishLevel (DataManager.SelectLevelID);

		Invoke ("ShowAD", 1.0f);
	}
		

	public void BackMenu()
	{
		SceneManager.LoadScene ("HomeMenu");
	}

	public void Replay()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void Next()
	{
		int nextLevelID = levelID + 1;
		DataManager.SelectLevelID = nextLevelID;
		SceneManager.LoadScene ("Level" + nextLevelID);
	}

	void ShowAD()
	{
		LPADManager.ShowOverInterstitial ();
	}
}
}
