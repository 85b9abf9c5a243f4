/*
 * Steers an enemy toward the nearest ball each frame. FindTarget scans BallManager.All for the
 * closest ball, and Update pushes the enemy along the direction to that ball with a small force.
 */
using UnityEngine;

namespace BallGame
{
	public class FollowFlyEnemy : MonoBehaviour {

		// 刚体
		Rigidbody2D rigidbody2D;
		// 目标
		Transform target;

		// 移动力量
		float force = 0.1f;
		// 最大移动速度
		float maxVelocity = 1;

		void Start () {

			rigidbody2D = GetComponent<Rigidbody2D> ();

		}

		void Update () {
			
			FindTarget ();
			if (target) {
				Vector2 dir = ((Vector2)target.position - (Vector2)transform.position).normalized;
				rigidbody2D.AddForce (dir * force);

				// At gravity scale 1 only the force acts. At any other scale, speed below
				// maxVelocity is snapped to maxVelocity along the target direction.
				if (rigidbody2D.gravityScale == 1) {
					return;
				}

				if (rigidbody2D.velocity.magnitude < maxVelocity) {
					rigidbody2D.velocity = dir * maxVelocity;
				}
					
			}
		}

		// 找对象
		void FindTarget() {

			float minDist = float.MaxValue;
			// If no balls exist, target stays null and Update does nothing.
			target = null;
			// 比较距离,找一个最近的
			for (int i = 0; i < BallManager.All.Count; i++) {
				float dist = Vector2.Distance (transform.position, BallManager.All [i].transform.position);
				if (dist < minDist) {
					minDist = dist;
					target = BallManager.All [i].transform;
				}
			}
		}

	}
}
