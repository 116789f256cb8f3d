/*
 * Empty TPMeshSpriteAnimation subclass that requires a TPMeshTextureNoHelperEx on its GameObject.
 */
using UnityEngine;

[RequireComponent(typeof(TPMeshTextureNoHelperEx))]
public class TPMeshSpriteAnimationEx : TPMeshSpriteAnimation {

}
