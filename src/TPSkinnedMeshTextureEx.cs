/*
 * Empty TPSkinnedMeshTexture subclass whose GameObject must also carry a TPHelper.
 */
using UnityEngine;

[RequireComponent(typeof(TPHelper))]
public class TPSkinnedMeshTextureEx : TPSkinnedMeshTexture {

}
