using UnityEngine;
using Goon;

namespace Goon
{
    /// <summary>
    /// Enables this object.
    /// Used as a wrapper for events with views.
    /// </summary>
    public class EnableThisObject : GoonBehaviour
    {
        #region MonoBehaviour Implementation
        #endregion

        #region Methods
        /// <summary>
        /// Public no-argument methods let view events toggle this object's own active state.
        /// </summary>
        public void SetObjectToEnabled()
        {
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// A held reference can still call SetObjectToEnabled after this.
        /// </summary>
        public void SetObjectToDisabled()
        {
            this.gameObject.SetActive(false);
        }
        #endregion
    }
}
