/*
 * Tints its sprite from its color. It marks balls of the same color as entered while they overlap
 * its trigger and clears the flag on exit, ignoring balls of other colors.
 */
using UnityEngine;

namespace BallGame
{
	public class CupManager : MonoBehaviour {
		
		public GameManager.ItemColor color;
		public SpriteRenderer spriteRenderer;
		new Rigidbody2D rigidbody2D;

		void Start() {

			spriteRenderer.color = GameManager.GetColor (color);

			rigidbody2D = GetComponent<Rigidbody2D>();
			// Kinematic for the first frame only; Update releases it.
			rigidbody2D.isKinematic = true;

		}

		void Update () {

			rigidbody2D.isKinematic = false;

		}


		void OnTriggerEnter2D (Collider2D col) {
			BallManager ball = col.gameObject.GetComponent<BallManager> ();
			if (ball && ball.color == color) {
				ball.isEnter = true;
			} 
		}

		void OnTriggerExit2D (Collider2D col) {
			BallManager ball = col.gameObject.GetComponent<BallManager> ();
			if (ball && ball.color == color) {
				ball.isEnter = false;
			} 
		}


	}
}
