using UnityEngine;

namespace BallGame{
public class DataManager : MonoBehaviour {

	public static int SelectLevelID = 0;

	public static int GetLevelBestStep(int levelID)
	{
		string levelKey = "LevelBestStep" + levelID;
		// 10000 means no record yet. LevelButton treats any value below 10000 as a stored best, so
		// the two values must stay equal.
		return PlayerPrefs.GetInt (levelKey,10000); 
	}

	/// <summary>
	/// Sets the level best step.
	/// </summary>
	/// <returns><c>true</c>, if level best step was set, <c>false</c> otherwise.</returns>
	/// <param name="levelID">Level I.</param>
	/// <param name="stepCount">Step count.</param>
	public static bool SetLevelBestStep(int levelID,int stepCount)
	{
		string levelKey = "LevelBestStep" + levelID;
		int lastStep =  GetLevelBestStep(levelID);
		// Only a strictly lower count is saved. An equal or higher count keeps the old record and
		// returns false.
		if (stepCount < lastStep) {
			PlayerPrefs.SetInt(levelKey,stepCount);
			PlayerPrefs.Save();
			return true;		
		}
		return false;
	}

	public static  int LevelPassed
	{
		set{
			PlayerPrefs.SetInt ("LevelPassed", value);
			PlayerPrefs.Save ();
		}
		get{
			return PlayerPrefs.GetInt ("LevelPassed", 0);
		}
	}

	public static void SetLevelPass(int levelID)
	{
		if (levelID > LevelPassed) {
			LevelPassed = levelID;		
		}
	}
}

}
