// Stand-in for the sprite-packer plug-in (TP* components): renderer side, plain; nothing is drawn.
using UnityEngine;

public enum TPFlags { none }

public class TPHelper : MonoBehaviour
{
}

public class TPMeshTexture : MonoBehaviour
{
}

public class TPSkinnedMeshTexture : MonoBehaviour
{
}

public class TPMeshAnimation : MonoBehaviour
{
}

public class TPMeshSpriteAnimation : MonoBehaviour
{
}

public class TPSpriteAnimation : MonoBehaviour
{
}

public class TPSprite : MonoBehaviour
{
}

public class TPSpriteTexture : MonoBehaviour
{
}

public class TPStaticSprite : MonoBehaviour
{
}
