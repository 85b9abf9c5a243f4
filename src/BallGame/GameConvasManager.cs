using UnityEngine;

namespace BallGame{
public class GameConvasManager : SingletonMonoBehaviour<GameConvasManager> {
	public OverPanel overPanel;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The over panel records the best step count and the level pass, then shows the result.
	/// </summary>
	public void ShowGameOver()
	{
		overPanel.Show ();
	}
}
}
