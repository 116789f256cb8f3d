/*
 * Sets the scene's ambient light to one of the serialized colors whenever the level changes,
 * cycling through the first three entries by level number.
 */
namespace Goon
{
    public class AmbientColorSwap : UnityEngine.MonoBehaviour
    {
        [UnityEngine.SerializeField] UnityEngine.Color[] colors;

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
            // Assumes levels start at 1: levels 1, 4 and 7 use index 0, and level 6 gives (6-1)%3
            // = 2.
            int levelModulus = (GameManager.Level - 1) % 3;
            UnityEngine.RenderSettings.ambientLight = colors[levelModulus];
        }
    }
}
