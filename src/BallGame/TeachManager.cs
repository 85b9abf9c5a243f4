/*
 * Shows this object only while DrawingManager.cloneNumber is zero; otherwise it is scaled to
 * nothing.
 */
using UnityEngine;

namespace BallGame
{
	public class TeachManager : MonoBehaviour {

		void Start () {
		
		}

		void Update () {
			if (DrawingManager.cloneNumber > 0) {
				transform.localScale = Vector3.zero;
			} else {
				transform.localScale = Vector3.one;
			}
		}
	}
}
