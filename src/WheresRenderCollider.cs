/*
 * Raises OnRenderTriggered when this object's collider is clicked; it does nothing by default.
 */
using UnityEngine;

namespace Goon {
public class WheresRenderCollider : MonoBehaviour {

	public System.Action OnRenderTriggered = ()=>{};
	
	private void OnMouseDown() {
		OnRenderTriggered();
	}
}
}
