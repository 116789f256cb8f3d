/*
 * Spawns a floating label from a pool at a world position, setting its text, scale, color and
 * lifetime. Awake copies the serialized GUI manager and prefab into static fields, so the static
 * ShowText works only after an instance has run Awake.
 */
namespace Goon
{
	using UnityEngine;
	
	public class FloatingTextManager : GoonBehaviour
	{
		private const float DEFAULT_LIFESPAN = 1f;
		[SerializeField] private dfGUIManager guiManagerInstance = null;
		private static dfGUIManager guiManager = null;
		[SerializeField] private GameObject floatingTextPrefabInstance = null;
		private static GameObject floatingTextPrefab = null;
		
		private void Awake()
		{
			base.Awake();
			guiManager = guiManagerInstance;
			floatingTextPrefab = floatingTextPrefabInstance;
		}
		
		public static void ShowText(string text, Vector3 position, float fontScale, Color fontColor, float lifespan = DEFAULT_LIFESPAN)
		{
			var go = guiManager.AddPooledPrefab(floatingTextPrefab).gameObject; // Creates the GameObject in a pooled state
			var currText = go.GetComponent<dfLabel>();
			var floatingText = go.GetComponent<FloatingText>();
			currText.Text = text;
			currText.TextScale = fontScale;
			currText.Color = fontColor;
			// Converts to GUI space, then subtracts half the width from x and the full height from
			// y; an 80-by-20 label at GUI point (200, 300) is placed at (160, 280).
			position = guiManager.WorldPointToGUI(position);
			position.x -= currText.Width/2f;
			position.y -= currText.Height;
			currText.RelativePosition = position;
			floatingText.lifetime = lifespan;
		}
	}
}
