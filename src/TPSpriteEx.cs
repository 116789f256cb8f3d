/*
 * Subclass of TPSprite that adds nothing, so all behaviour comes from the base.
 */
using UnityEngine;

public class TPSpriteEx : TPSprite {

}
