using UnityEngine;
using System.Collections.Generic;

namespace BallGame
{
	public class DrawingManager : MonoBehaviour {

		// 画线的步数
		public static int cloneNumber = 0;

		// 线的模板: Rigidbody2D, EdgeCollider2D and LineRenderer
		public GameObject lineClone;

		// 当前笔画的点
		List<Vector2> pointList = new List<Vector2> ();

		void Start () {
			// Every level starts with no steps.
			cloneNumber = 0;
		}

		void Update () {

			if (Input.GetMouseButton (0)) {
				Vector2 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				if (pointList.Count == 0 || point != pointList [pointList.Count - 1]) {
					pointList.Add (point);
				}
			} else if (pointList.Count > 0) {
				// A click without a drag leaves one point and draws nothing.
				if (pointList.Count >= 2) {
					CreateLine ();
				}
				pointList.Clear ();
			}
		}

		// 生成一笔: a falling body on the Drawing layer, its collider and line along the points
		void CreateLine() {

			GameObject obj = Instantiate (lineClone);
			obj.layer = LayerMask.NameToLayer ("Drawing");
			obj.GetComponent<EdgeCollider2D> ().points = pointList.ToArray ();

			LineRenderer line = obj.GetComponent<LineRenderer> ();
			line.positionCount = pointList.Count;
			for (int i = 0; i < pointList.Count; i++) {
				line.SetPosition (i, pointList [i]);
			}

			obj.GetComponent<Rigidbody2D> ().isKinematic = false;
			obj.SetActive (true);

			cloneNumber++;
		}
	}
}
