// Own class of the game: the run of sheep eaten without a break, and how its score text looks.
using System;
using UnityEngine;

namespace Goon
{
	public static class ComboTracker
	{
		const int COMBO_FOR_LARGEST_TEXT = 10;
		const float SMALLEST_FONT_SIZE = 1f;
		const float LARGEST_FONT_SIZE = 2.5f;

		public static Action OnComboIncremented = () => { };
		public static Action OnComboBroken = () => { };

		static int comboCount;

		/// <summary>
		/// A new or reset game starts with no combo.
		/// </summary>
		static ComboTracker()
		{
			EventManager.Game.OnGameBegin += ClearCombo;
			EventManager.Game.OnGameReset += ClearCombo;
		}

		static void ClearCombo()
		{
			comboCount = 0;
		}

		public static int ComboCount
		{
			get { return comboCount; }
		}

		/// <summary>
		/// 0 at a combo of 1, 1 at COMBO_FOR_LARGEST_TEXT and beyond.
		/// </summary>
		static float ComboProgress
		{
			get { return Mathf.Clamp01((comboCount - 1) / (float)(COMBO_FOR_LARGEST_TEXT - 1)); }
		}

		/// <summary>
		/// Grows with the combo, from 1 to 2.5.
		/// </summary>
		public static float ComboFontSize
		{
			get { return Mathf.Lerp(SMALLEST_FONT_SIZE, LARGEST_FONT_SIZE, ComboProgress); }
		}

		/// <summary>
		/// Goes from white to yellow as the combo grows.
		/// </summary>
		public static Color ComboColor
		{
			get { return Color.Lerp(Color.white, Color.yellow, ComboProgress); }
		}

		public static void IncrementComboCounter()
		{
			++comboCount;
			OnComboIncremented();
		}

		public static void ResetComboCounter()
		{
			comboCount = 0;
			OnComboBroken();
		}
	}
}
