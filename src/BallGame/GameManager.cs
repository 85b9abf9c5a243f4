/*
 * A singleton that checks every frame whether all balls have finished and shows the game-over
 * screen once when they have. It also maps item colors to display colors.
 */
using UnityEngine;

namespace BallGame 
{
	public class GameManager : SingletonMonoBehaviour<GameManager> {
		public enum ItemColor
		{
			White = 0,
			Black = 1,
			Green = 2,
			Orange = 3,
		}

		bool hasWin;

		public static Color GetColor(GameManager.ItemColor color) {

			if (color == ItemColor.White) {
				return Color.white;
			}
			if (color == ItemColor.Black) {
				return Color.black;
			}
			if (color == ItemColor.Green) {
				return Color.green;
			}
			if (color == ItemColor.Orange) {
				// Orange items are drawn in Unity's yellow.
				return Color.yellow;
			}

			return Color.white;
		}


		void Start () {
		
		}

		void Update () {
			
			// hasWin keeps ShowGameOver from being called again on later frames.
			if (!hasWin && IsWin ()) {
				GameConvasManager.Instance.ShowGameOver ();
				hasWin = true;
			}

		}

		// 是否胜利
		bool IsWin() {
			
			// When no balls are registered, the loop is skipped and this counts as a win.
			for (int i = 0; i < BallManager.All.Count; i++) {
				if (!BallManager.All [i].IsFinish ()) {
					return false;
				}
			}

			return true;
		}


	}
}
