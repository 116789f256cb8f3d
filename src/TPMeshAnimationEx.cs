/*
 * Subclass of TPMeshAnimation that adds nothing and inherits all behaviour.
 */
using UnityEngine;

public class TPMeshAnimationEx : TPMeshAnimation {

}
