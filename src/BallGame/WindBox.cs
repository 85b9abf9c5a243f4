/*
 * Pushes each rigidbody inside its trigger away from its center. The force falls off as forceUnit
 * divided by distance and is capped at maxForce. The enter and exit handlers keep rigList free of
 * duplicates, and Update applies the push to every listed body each frame.
 */
using UnityEngine;
using System.Collections.Generic;
namespace BallGame
{
	public class WindBox : MonoBehaviour {


		// 最大风力
		public float maxForce = 300;

		// 风力单元
		public float forceUnit = 50;

		/// <summary>
		/// Holds the bodies currently inside the trigger, each at most once.
		/// </summary>
		List<Rigidbody2D> rigList = new List<Rigidbody2D>();


		// Use this for initialization
		void Start () {

		}


		// Update is called once per frame
		void Update () {

			for (int i = 0; i < rigList.Count; i++) {
				
				Vector2 dir = ((Vector2)rigList [i].transform.position - (Vector2)this.transform.position).normalized;
				float dist =  Vector2.Distance (rigList [i].transform.position, this.transform.position);

				// For example, forceUnit 50 at distance 0.5 gives 100. At distance 0.1 it would
				// give 500, which is capped to 300.
				float force = forceUnit / dist;
				if (force > maxForce) {
					force = maxForce;
				}

				rigList [i].AddForce (dir * force);
			}

		}


		// 进入触发器时
		void OnTriggerEnter2D (Collider2D col) {

			// Colliders without a Rigidbody2D are ignored.
			Rigidbody2D rig = col.GetComponent<Rigidbody2D> ();
			if (rig) {
				for (int i = 0; i < rigList.Count; i++) {
					// 如果存在则返回
					if (rig == rigList [i]) {
						return;
					}
				}
				// 没有则加入
				rigList.Add (rig);
			}
		}

		void OnTriggerExit2D (Collider2D col) {

			Rigidbody2D rig = col.GetComponent<Rigidbody2D> ();
			if (rig) {
				
				// Removes the body only if it is listed, so an exit without a matching enter does
				// nothing.
				for (int i = 0; i < rigList.Count; i++) {
					
					if (rig == rigList [i]) {
						// 存在则移除
						rigList.Remove (rig);
						return;
					}
				}

			}
		}

	}
}
