using UnityEngine;

namespace Goon
{
    /// <summary>
    /// Calls into children to initialize their properties.
    /// </summary>
    public class ChildInitializer : MonoBehaviour
    {
        /// <summary>
        /// Runs in Start, so every child's Awake has already happened.
        /// </summary>
        private void Start()
        {
            // True includes inactive children, so disabled objects are initialized before they are
            // first shown.
            GoonInitializeable[] initializeable = GetComponentsInChildren<GoonInitializeable>(true /* grab stuff off inactive objects */);

            foreach (GoonInitializeable obj in initializeable)
            {
                obj.TryInitialize();
            }
        }
    }
}
