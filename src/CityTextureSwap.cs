/*
 * On each level change, puts one texture per level on a normal material and on a destroyed
 * material, so every renderer sharing those materials shows the new city look.
 */
using UnityEngine;

namespace Goon
{
    public class CityTextureSwap : GoonBehaviour
    {
        [SerializeField] Material matNormal;
        [SerializeField] Material matDestroyed;
        [SerializeField] Texture[] texNormal;
        [SerializeField] Texture[] texDestroyed;

        void OnEnable()
        {
            EventManager.Game.OnLevelChanged += OnLevelChanged;
        }

        void OnDisable()
        {
            EventManager.Game.OnLevelChanged -= OnLevelChanged;
        }

        void OnLevelChanged()
        {
            // GameManager.Level must be at least 1 for this to give a valid index.
            int levelModulus = (GameManager.Level - 1) % 3;
            // Both materials take the level's texture. Level 5 gives (5-1)%3 = 1. Both texture arrays
            // need three entries.
            matNormal.mainTexture = texNormal[levelModulus];
            matDestroyed.mainTexture = texDestroyed[levelModulus];
        }
    }
}
