/*
 * On each level change, sets the named color property on this renderer's shared material to one of
 * three per-level colors.
 */
using UnityEngine;

namespace Goon
{
    public class SkyTextureSwap : GoonBehaviour
    {
        [SerializeField] Color[] colors;
        [SerializeField] string colorPropertyName = "_Color";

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
            // Level 4 gives (4-1)%3 = 0. Because the material is shared, every renderer using it
            // changes color.
            int levelModulus = (GameManager.Level - 1) % 3;
            renderer.sharedMaterial.SetColor(colorPropertyName, colors[levelModulus]);
        }
    }
}
