/*
 * On press, raises or lowers GameManager.Environment by one depending on isIncrementer; no bounds
 * are checked here.
 */
namespace Goon
{
	using UnityEngine;
	
	public class TrackSettingButtonUI : GoonBehaviour
	{
		[SerializeField] bool isIncrementer;
		
		public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent)
		{
			if (isIncrementer)
			{
				GameManager.Environment++;
			}
			else 
			{
				GameManager.Environment--;
			}
		}
	}
}
