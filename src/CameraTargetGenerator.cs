/*
 * Supplies a world position for a camera to aim at, chosen by a state that game events switch. A
 * reset selects the start point and game begin selects the emerge point. The end of the monster's
 * emergence switches to following, and a loss or a win aims at the monster. Following keeps the
 * monster-to-gameplay offset captured once by Init, which runs on the first GetTarget call or in
 * Start, whichever comes first.
 */
using UnityEngine;

namespace Goon
{
	public class CameraTargetGenerator : GoonBehaviour
	{
		[SerializeField] UnityEngine.Transform start;
		[SerializeField] UnityEngine.Transform emerge;
		[SerializeField] UnityEngine.Transform gameplay;
		[SerializeField] UnityEngine.Transform monster;

		private UnityEngine.Vector3 offset;
		private State state = State.Start;
		private bool initialized;

		public UnityEngine.Vector3 GetTarget()
		{
			if(!initialized) Init();

			switch (state)
			{
				case State.Start: return start.position;
				case State.Emerge: return emerge.position;
				case State.Follow: return Follow();
				case State.End: return monster.position;
				default: throw new UnityEngine.UnityException("CameraTargetGenerator has no state.");
			}
		}

		/// <summary>
		/// The offset is captured only once, from the scene's starting layout. For example, monster
		/// (10,0,0) and gameplay (4,2,0) give an offset of (6,-2,0).
		/// </summary>
		void Init()
		{
			offset = monster.position - gameplay.position;
			initialized = true;
		}

		void OnEnable()
		{
			EventManager.Game.OnGameReset += SetStartState;
			EventManager.Game.OnGameBegin += SetEmergeState;
			MonsterAnimation.OnEmergenceFinished += SetFollowState;
			EventManager.Game.OnGameLost += SetEndState;
			EventManager.Game.OnGameWon += SetEndState;
		}

		void OnDisable()
		{
			EventManager.Game.OnGameReset -= SetStartState;
			EventManager.Game.OnGameBegin -= SetEmergeState;
			MonsterAnimation.OnEmergenceFinished -= SetFollowState;
			EventManager.Game.OnGameLost -= SetEndState;
			EventManager.Game.OnGameWon -= SetEndState;
		}

		void Start()
		{
			if (!initialized) Init();		//just in case order matters there
		}

		UnityEngine.Vector3 Follow()
		{
			// Continuing that example, a monster moved to (30,0,0) gives a target of (24,2,0), so
			// the target moves exactly as far as the monster.
			return monster.position - offset;
		}

		void SetStartState()
		{
			state = State.Start;
		}

		void SetEmergeState()
		{
			state = State.Emerge;
		}

		void SetFollowState()
		{
			state = State.Follow;
		}

		void SetEndState()
		{
			state = State.End;
		}

		private enum State
		{
			Start,
			Emerge,
			Follow,
			End
		}

	}
}
