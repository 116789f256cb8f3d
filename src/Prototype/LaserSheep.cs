/*
 * Switches gravity on this sheep's rigidbody through the static TurnOn and TurnOff actions, which
 * every enabled instance joins.
 */
using UnityEngine;
using System;

namespace Goon.Prototype
{
	public class LaserSheep : GoonBehaviour
	{
		[SerializeField] public static bool autoLaser = false;

		[InitComponent] private Rigidbody rigid;

		#region LOBBY_SCREEN
		/// <summary>
		/// Starting from an empty lambda lets callers invoke the action without a null check, even
		/// when no sheep are enabled.
		/// </summary>
		public static Action TurnOn = () => { return; };
		public static Action TurnOff = () => { return; };
		#endregion

		private void Start()
		{
			// When autoLaser is set, sheep start without gravity.
			rigid.useGravity = !autoLaser;
		}

		private void OnEnable()
		{
			TurnOn += TurnOnLaser;
			TurnOff += TurnOffLaser;
		}
	
		private void OnDisable()
		{
			TurnOn -= TurnOnLaser;
			TurnOff -= TurnOffLaser;
		}

		private void TurnOnLaser()
		{
			rigid.useGravity = false;
		}

		private void TurnOffLaser()
		{
			rigid.useGravity = true;
		}
	}
}              
