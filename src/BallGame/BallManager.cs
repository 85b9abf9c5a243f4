/*
 * Drives one ball. It tracks how long the ball has sat inside a cup of its own color, reports when
 * the ball counts as fast for animation and faces, and plays a hit sound when it is struck.
 * CupManager sets isEnter. Update adds frame time to enterTime while isEnter is true and resets it
 * otherwise, so IsFinish turns true once the ball has stayed in continuously for more than 2
 * seconds.
 */
using UnityEngine;

namespace BallGame
{
	public class BallManager : ListedMonoBehaviour<BallManager> {

		public GameManager.ItemColor color;
		public AudioClip hitClip;

		SpriteRenderer spriteRenderer;
		Animator animator;
		new Rigidbody2D rigidbody2D;
		AudioSource audioSource;

		FacePop facePop;

		[HideInInspector]
		public bool isEnter;
		[HideInInspector]
		public float enterTime;

		float hitTime;

		void Start () {

			spriteRenderer = GetComponent<SpriteRenderer> ();
			animator = GetComponent<Animator> ();
			rigidbody2D = GetComponent<Rigidbody2D>();
			audioSource = GetComponent<AudioSource> ();

			facePop = FacePop.Create (this);

			// 還原剛體
			rigidbody2D.isKinematic = true;

		}

		void Update () {

			// 還原剛體
			rigidbody2D.isKinematic = false;

			if (isEnter) {
				enterTime += Time.deltaTime;
			} else {
				enterTime = 0;
			}


			AnimatorUpdate ();

		}

		void AnimatorUpdate() {

			// Counts down every frame, even without an Animator. A hit sets it to 1, so isFast
			// stays true for about one second afterwards.
			hitTime -= Time.deltaTime;
			if (animator == null) {
				return;
			}
			if (isEnter) {
				animator.SetBool ("IsEnter", true);
			} else {
				animator.SetBool ("IsEnter", false);
			}
			if (isFast ()) {
				animator.SetBool ("IsRotate", true);
			} else {
				animator.SetBool ("IsRotate", false);
			}

		}

		public bool IsFinish() {

			if (enterTime > 2) {
				return true;
			}

			return false;
		}


		public bool isFast() {

			// Fast means spinning faster than 360 degrees per second, falling faster than 1 unit
			// per second, or being inside the post-hit window.
			if (Mathf.Abs (rigidbody2D.angularVelocity) > 360) {
				return true;
			}
			if (rigidbody2D.velocity.y < -1) {
				return true;
			}
			if (hitTime > 0) {
				return true;
			}

			return false;
		}

		void OnCollisionEnter2D (Collision2D coll) {

			if (coll.gameObject.layer == LayerMask.NameToLayer ("Drawing")) {

				Rigidbody2D rig = coll.gameObject.GetComponent<Rigidbody2D> ();
				if (rig) {
					// Only a Drawing-layer body moving faster than 0.1 counts as a hit, and only
					// if a sound source and clip are both assigned.
					if (Mathf.Abs (rig.velocity.magnitude) > 0.1f&& audioSource && hitClip) {
						audioSource.clip = hitClip;
						audioSource.Play ();

						hitTime = 1;

					}
				}

			}
		}
	}
}
