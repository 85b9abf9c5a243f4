using UnityEngine;

namespace BallGame
{
	public class WeightlessnessBox : MonoBehaviour {

		// 无重力
		public bool isWeightlessness = true;


		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}


		// 进入触发器时
		void OnTriggerEnter2D (Collider2D col) {

			// Gravity is set on entry only; the scale stays after exit until another box changes
			// it.
			Rigidbody2D rig = col.GetComponent<Rigidbody2D> ();
			if (rig) {
				if (isWeightlessness) {
					rig.gravityScale = 0;

				}
				if (!isWeightlessness) {
					rig.gravityScale = 1;
				}

			}
		}

	}
}
