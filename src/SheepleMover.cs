/*
 * Moves a sheep or person toward its mover script's targets in the xz plane, picking a speed at
 * enable from the current level's allowed speed tiers. Each Move coroutine walks to one target,
 * snaps onto it, reports arrival and starts the next, until the script returns no target. Being
 * thrown stops movement; people start moving again on landing. Each frame, when the monster's x
 * falls below the unit's x plus monsterClose, the unit is marked as running away, plays its scare
 * animation and moves again.
 */
using UnityEngine;
using System.Collections;

namespace Goon {
	public class SheepleMover : ObjectMover
	{
		[SerializeField] private int timeControllerIndex = 0;
		public bool IsSheep { get { return isSheep; } }
		[SerializeField] private bool isSheep = true;

		[InitComponent]
		private SwipeChuck swipe;
        [InitComponent]
        private SheepleMoverTarget moverTarget;
		[SerializeField] private PeopleAnimation peopleAnim;
		[SerializeField] private SheepAnimation sheepAnim;
		/// <summary>
		/// The scare distance along x: the monster counts as close when its x is under the unit's x
		/// plus 28.
		/// </summary>
		private float monsterClose = 7*4;
		private float monsterFar = 14*4;

        protected override void OnEnable()
        {
            base.OnEnable();

            if (swipe != null)
            {
                swipe.OnThrown += StopMove;
                // Only people resume moving after landing; a thrown sheep is left still.
                if (!isSheep) swipe.OnCollideWithGround += StartMove;
            }

            SetRandomSpeed();
        }

        private void SetRandomSpeed()
        {
            if (isSheep)
            {
                LevelData.SheepleSpeeds s = ObjectReferences.CurrentLevelData.sheepSpeeds;
                // index chooses among the enabled tiers. The loop steps through slow, medium and
                // fast, using each once, then takes very fast for every remaining step. With slow
                // and fast enabled, index 1 ends on fastSpeed. If no tier is left, an error is
                // logged.
                int index = Random.Range(0, s.SpeedsCount);
                bool continueSlow = false;
                bool continueMedium = false;
                bool continueFast = false;

                for (int i = 0; i <= index; i++)
                {
                    if (s.slow && !continueSlow)
                    {
                        speed = SheepleMoveManager.Instance.slowSpeed;
                        continueSlow = true;
                    }
                    else if (s.medium && !continueMedium)
                    {
                        speed = SheepleMoveManager.Instance.mediumSpeed;
                        continueMedium = true;
                    }
                    else if (s.fast && !continueFast)
                    {
                        speed = SheepleMoveManager.Instance.fastSpeed;
                        continueFast = true;
                    }
                    else if (s.veryFast) speed = SheepleMoveManager.Instance.veryFastSpeed;
                    else Debug.LogError("Error in SheepleMover setting speed.");
                }
            }
            else
            {
                LevelData.SheepleSpeeds s = ObjectReferences.CurrentLevelData.peopleSpeeds;
                int index = Random.Range(0, s.SpeedsCount);
                bool continueSlow = false;
                bool continueMedium = false;
                bool continueFast = false;

                for (int i = 0; i <= index; i++)
                {
                    if (s.slow && !continueSlow)
                    {
                        speed = SheepleMoveManager.Instance.slowSpeed;
                        continueSlow = true;
                    }
                    else if (s.medium && !continueMedium)
                    {
                        speed = SheepleMoveManager.Instance.mediumSpeed;
                        continueMedium = true;
                    }
                    else if (s.fast && !continueFast)
                    {
                        speed = SheepleMoveManager.Instance.fastSpeed;
                        continueFast = true;
                    }
                    else if (s.veryFast) speed = SheepleMoveManager.Instance.veryFastSpeed;
                    else Debug.LogError("Error in SheepleMover setting speed.");
                }
            }
        }

        private void OnDisable()
        {
            if (swipe != null)
            {
                swipe.OnThrown -= StopMove;
                swipe.OnCollideWithGround -= StartMove;
            }
        }

        protected override void StartMove()
        {
            // A sheep moves only until its first throw, people move again after any throw, and no
            // unit starts moving while swimming.
            if (!swipe.ThrownOnce || !isSheep)
                if (!swipe.Swimming) this.StartCoroutine(Move());
        }

        private void StopMove() { this.StopAllCoroutines(); }

		private IEnumerator Move() {
            yield return null;

			// A null target ends the movement chain without starting another Move.
			Vector3? nullcheck = currentScript.Next();
			if (nullcheck.HasValue)
			{
				Vector3 target = nullcheck.Value.xz();
				Vector3 movement = target - transform.position.xz();
				movement = movement.normalized;

				// The direction is normalized, so speed is distance per unit of time controller
				// timeControllerIndex's delta.
				OnChangeDirection(movement);

				// Compare the distance of the closer to check if the object is there yet
				while ((target - transform.position.xz()).sqrMagnitude >= (target - (transform.position.xz() + movement * speed * TimeManager.DeltaTime(timeControllerIndex))).sqrMagnitude)
				{
					// The loop keeps stepping while a step brings the unit nearer the target. From
					// 0.3 away with a 0.5 step it lands 0.2 past the target. It then stops,
					// because the next step would leave it 0.3 away, and the snap below removes
					// the leftover.
					transform.position += movement * speed * TimeManager.DeltaTime(timeControllerIndex);

					yield return null;
				}

				// Snaps exactly onto the target before reporting arrival, so the next Move starts
				// from the node.
				transform.position = target;
                OnTargetReached();

                this.StartCoroutine(Move());
			}
		}//Move

		private void Update() {
			// Scare checks are skipped while swimming, while thrown or while runningAwayNow is
			// set, so Scare does not fire again while the flag stays on.
			if(!swipe.Swimming && !swipe.IsThrown && !moverTarget.runningAwayNow) {
				float monsterX = ObjectReferences.monster.transform.position.x;

				if (monsterX < transform.position.x + monsterClose) {
                    Scare();
                }
			}
		}

		private void Scare() {
			// Stops the current Move and any earlier scare routine before starting a new one.
			this.StopAllCoroutines();
			moverTarget.runningAwayNow = true;

			this.StartCoroutine(ScareRoutine());
		}

		private IEnumerator ScareRoutine() {
            // People wait for the shock clip to finish before moving; sheep switch to running and
            // move at once. StartMove still applies its own thrown and swimming checks.
            yield return null;

			if(peopleAnim != null)
				yield return this.StartCoroutine(peopleAnim.Shock());

			if(sheepAnim != null)
				sheepAnim.Scare();
			
			StartMove();
		}//ScareRoutine

		private void Unscare() {
			moverTarget.runningAwayNow = false;
		}//Unscare		
	}
}
