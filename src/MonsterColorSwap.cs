using UnityEngine;

namespace Goon
{
public class MonsterColorSwap : GoonBehaviour {

	/// unity inspector stored colors
	[SerializeField]
	private Color[] colors;

	/// unity inspector assigned renderer
	[InitComponent]
	private SkinnedMeshRenderer skinned;

	/// inspector property name in shader
	[SerializeField]
	private string propertyName = "_Color1";

	void OnEnable() {
		// set color based on the setting of the level
		int index =  (GameManager.Level-1)%3;
		skinned.material.SetColor(propertyName,colors[index]);
	}

}
}
