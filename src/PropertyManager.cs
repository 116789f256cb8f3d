/*
 * On each level change, deactivates every building and then activates only those whose indices the
 * current level data lists.
 */
using UnityEngine;

namespace Goon
{
    public class PropertyManager : GoonBehaviour
    {
        [SerializeField] GameObject[] buildings;

        void OnEnable()
        {
            EventManager.Game.OnLevelChanged += SetBuildingSettings;
        }

        void OnDisable()
        {
            EventManager.Game.OnLevelChanged -= SetBuildingSettings;
        }

        void SetBuildingSettings()
        {
            foreach (GameObject go in buildings)
            {
                go.SetActive(false);
            }
            foreach (int index in ObjectReferences.CurrentLevelData.buildingIndices)
            {
                // Each listed index must be within the buildings array, because it is used
                // directly.
                buildings[index].SetActive(true);
            }
        }
    }
}
