/*
 * Starts a coroutine in Awake that waits timeInSeconds of scaled game time, then destroys the
 * whole GameObject, not just this component.
 */
using UnityEngine;
using System.Collections;

namespace Goon
{
    public class DestroySelf : MonoBehaviour
    {
        #region Fields
        [SerializeField]
        private float timeInSeconds;
        #endregion

        void Awake()
        {
            StartCoroutine(DestroyInSeconds(timeInSeconds));
        }

        private IEnumerator DestroyInSeconds(float time)
        {
            yield return new WaitForSeconds(time);

            Destroy(this.gameObject);
        }
    }
}
