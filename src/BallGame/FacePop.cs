/*
 * Shows a floating face that follows its ball, offset by pos, with an expression chosen from the
 * ball's state: happy while entered, amazing while fast, otherwise normal. Create loads the prefab
 * and links the ball. Update turns faceType into one of spriteList entries 0 to 2 and then calls
 * SetFaceUpdate. SetFace throttles how often the face changes.
 */
using UnityEngine;

namespace BallGame
{
	public class FacePop : MonoBehaviour {

		public enum FaceType
		{
			none,
			normal,
			amazing,
			happy,

		}

		[HideInInspector]
		public BallManager ball;
		public FaceType faceType;

		SpriteRenderer spriteRenderer;
		public Sprite[] spriteList = new Sprite[3];

		public Vector3 pos = new Vector3 (1, 1, 0);

		float faceTime;
		float nextFaceTime = 2;

		FaceType lastType = FaceType.normal;

		public static FacePop Create(BallManager ball) {
			
			GameObject obj = Instantiate (Resources.Load("Prefabs/Effects/FacePop")) as GameObject;
			FacePop popup = obj.GetComponent<FacePop> ();
			popup.ball = ball;
			return popup;
		
		}

		// Use this for initialization
		void Start () {

			spriteRenderer = GetComponent<SpriteRenderer> ();
			// The first face may change after 2 to 5 seconds. Later intervals are drawn from 3 to
			// 10 seconds.
			nextFaceTime = Random.Range (2f, 5f);
		}

		// Update is called once per frame
		void Update () {

			if (faceType == FaceType.none) {
				spriteRenderer.sprite = null;
			}
			if (faceType == FaceType.normal) {
				spriteRenderer.sprite = spriteList [0];
			}
			if (faceType == FaceType.amazing) {
				spriteRenderer.sprite = spriteList [1];
			}
			if (faceType == FaceType.happy) {
				spriteRenderer.sprite = spriteList [2];
			}

			// Without a linked ball the face neither moves nor changes expression.
			if (ball) {
				transform.position = ball.transform.position + pos;

				SetFaceUpdate ();
			}
		}

		void SetFaceUpdate() {
			
			if (ball.isEnter) {
				SetFace (FaceType.happy);
			} else if (ball.isFast()) {
				SetFace (FaceType.amazing);
			} else {
				SetFace (FaceType.normal);
			}

		}

		void SetFace(FaceType type) {
			// 刷新频率
			faceTime += Time.deltaTime;
			// A face is applied once the random interval has passed, or at once when switching to
			// a different non-normal face. For example, going from normal to amazing shows
			// immediately, while amazing back to normal waits for the timer.
			if (faceTime > nextFaceTime ||
				(type != lastType && type != FaceType.normal)) {
				faceType = type;
				// Every shown face clears to none after 1 to 2 seconds; an earlier face's clear is dropped.
				CancelInvoke ("BackNone");
				Invoke ("BackNone", Random.Range (1f, 2f));
				faceTime = 0;
				nextFaceTime = Random.Range (3f, 10f);
				
				lastType = type;
			}

		}


		void BackNone() {
			faceType = FaceType.none;

		}
	}
}
