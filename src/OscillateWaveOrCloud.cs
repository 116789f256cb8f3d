/*
 * Swings the object along X on a cosine around its starting X, with amplitude radius and cycle
 * length period. Each copy starts at a random phase so that copies drift out of step.
 */
using UnityEngine;

namespace Goon
{
    public class OscillateWaveOrCloud : MonoBehaviour
    {
        [SerializeField] float period = 2.0f;
        [SerializeField] float radius = 1.0f;
        float t;
        Vector3 original;

        void Awake()
        {
            t = Random.Range(0.0f, period);
            original = transform.position;
        }

        void Start()
        {
            SetPosition();
        }

        // Update is called once per frame
        void Update()
        {
            t += TimeManager.DeltaTime();
            SetPosition();
        }

        void SetPosition()
        {
            // At t = period/2, cos(π) = -1, which puts the object at original.x - radius.
            transform.SetXPos(Mathf.Cos(t * 2 * Mathf.PI / period) * radius + original.x);
        }
    }
}
