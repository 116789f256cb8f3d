/*
 * On press, raises or lowers GameManager.Level by one depending on isIncrementer; no bounds are
 * checked here.
 */
namespace Goon
{
	using UnityEngine;
	
	public class LevelSettingButtonUI : GoonBehaviour
	{
		[SerializeField] bool isIncrementer;
		
		public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent)
		{
			if (isIncrementer)
			{
				GameManager.Level++;
			}
			else 
			{
				GameManager.Level--;
			}
		}
	}
}
