/*
 * Subclass of TPSpriteTexture that adds one public TPFlags field, which defaults to none.
 */
using UnityEngine;

public class TPSpriteTextureEx : TPSpriteTexture
{

    public TPFlags flags = TPFlags.none;

}
