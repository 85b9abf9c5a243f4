using UnityEngine;

namespace BallGame
{
	public class SpringBox : MonoBehaviour {

		// 材质
		public PhysicsMaterial2D material;

		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}


		void OnTriggerEnter2D (Collider2D col) {
			// 是挡板
			if (col.gameObject.CompareTag ("Block")) {
				return;
			}

			// Any collider not tagged Block takes this material and keeps it after leaving.
			col.sharedMaterial = material;
		}

	}
}
