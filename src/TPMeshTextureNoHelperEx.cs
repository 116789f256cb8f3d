/*
 * TPMeshTexture subclass with no members and no required TPHelper component.
 */
using UnityEngine;

public class TPMeshTextureNoHelperEx : TPMeshTexture {

}
