/*
 * Subclass of TPSpriteAnimation that adds nothing, so all behaviour comes from the base.
 */
using UnityEngine;

public class TPSpriteAnimationEx : TPSpriteAnimation {

}
