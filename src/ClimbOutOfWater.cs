using UnityEngine;

namespace Goon
{
    /// <summary>
    /// Used to cause the monster to emerge from the water at the correct height.
    /// </summary>
    public class ClimbOutOfWater : GoonBehaviour
    {
        [SerializeField] Transform referenceObject;
        [SerializeField] Transform startPoint;
        [SerializeField] Transform endPoint;

        [SerializeField]
        AnimationCurve heightOverDistance;

        //change level of object based on its height in the environment
        void Update()
        {
            // The check assumes the start point lies at a larger X than the end point. The curve
            // input runs from 0 at the end point to 1 at the start point.
            if (referenceObject.position.x < startPoint.position.x)
            {
                if (referenceObject.position.x > endPoint.position.x)
                {
                    // Only Y changes, and it takes the curve value directly as a world height.
                    // Outside the range, the last height is kept.
                    transform.position = new Vector3(transform.position.x, heightOverDistance.Evaluate((referenceObject.position.x - endPoint.position.x) / (startPoint.position.x - endPoint.position.x)), transform.position.z);
                }
            }
        }
    }
}
