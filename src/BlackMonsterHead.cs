/*
 * Component whose Awake is empty, so it adds no behaviour.
 */
using UnityEngine;

namespace Goon
{
    public class BlackMonsterHead : MonoBehaviour
    {
        void Awake()
        {
        }
    }
}
