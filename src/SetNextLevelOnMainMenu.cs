/*
 * Advances GameManager.Level by one on each call, stopping at GameManager.LAST_LEVEL so the level
 * never goes past it.
 */
using UnityEngine;
using Goon;

namespace Goon
{
    /// <summary>
    /// Increments the level from main menu.
    /// </summary>
    public class SetNextLevelOnMainMenu : GoonBehaviour
    {
        #region MonoBehaviour Implementation
        #endregion

        #region Methods
        public void SetLevelOnMainMenu()
        {
            if(GameManager.Level < GameManager.LAST_LEVEL)
            {
                GameManager.Level += 1;
            }
        }
        #endregion
    }
}
