/*
 * Subclass of TPStaticSprite that adds nothing, so all behaviour comes from the base.
 */
using UnityEngine;

public class TPStaticSpriteEx : TPStaticSprite {

}
