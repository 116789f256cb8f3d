using UnityEngine;

namespace Goon
{
	public abstract class ObjectMover : GoonBehaviour {
		
		/// <summary>
		/// The delegates start as empty lambdas so they can be called with no null check.
		/// </summary>
		public System.Action<float,float> OnSpeedChanged = (a,b) => {};
		
		[SerializeField]
		protected float speed = 1f;
		
		[SerializeField]
		private float maxSpeed = float.MaxValue;
		
		[SerializeField]
		private float minSpeed = float.MinValue;
		
		[SerializeField]
		private MoverTargetGenerator[] behaviors;
		
		protected MoverTargetGenerator currentScript;
		
		public System.Action<Vector3> OnChangeDirection = (a) => {};
		public System.Action OnTargetReached = ()=>{};
		
	#region Properties
		
		/// <summary>
		/// Gets or sets the speed of the mover
		/// </summary>
		public float Speed {
			get { 
				return this.speed; 
			}
			set {
				// Listeners get the clamped new speed, not the raw value that was set.
				var old = this.speed;
				this.speed = value;
				UpdateSpeed();
				OnSpeedChanged(old,this.speed);
			}
		}
		
		/// <summary>
		/// Gets or sets the maximum speed.
		/// </summary>
		public float MaxSpeed {
			get { 
				return maxSpeed; 
			}
			set {
				// Changing the limits clamps the current speed but raises no OnSpeedChanged.
				maxSpeed = value;
				UpdateSpeed();
			}
		}

		/// <summary>
		/// Gets or sets the minimum speed.
		/// </summary>
		public float MinSpeed {
			get { 
				return minSpeed; 
			}
			set {
				minSpeed = value;
				UpdateSpeed();
			}
		}
		
	#endregion
		
	#region Unity API
		
		protected virtual void OnEnable(){
			// Needs at least one behavior, and enabling always goes back to the first.
			currentScript = behaviors[0]; 
			StartMove();
		}
		
	#endregion
		
	#region Methods
		
		/// updates speed when changes are made to speed
		private void UpdateSpeed() {
			// With the default limits of float.MinValue and float.MaxValue, no clamping takes
			// place.
			if (speed > maxSpeed) {
				speed = maxSpeed;
			} else if (speed < minSpeed) {
				speed = minSpeed;
			}
		}
		
		protected abstract void StartMove();
		
		/// <summary>
		/// Changes the type of movement behavior pathing
		/// </summary>
		/// <param name='index'>
		/// Index of behavior by order of assignment in component
		/// </param>
		public void ChangeBehavior(int index){
			
			// Perform indexing or throw up a warning
			if( index > -1 && index < behaviors.Length ){
				// Takes effect from the next target request, and a move already in progress is not
				// affected.
				currentScript = behaviors[index];
			} else {
				Debug.LogError("Attempted to set ObjectMover script index out of bounds.");
			}
		}
	#endregion
		
	}
}
