using UnityEngine;
using Goon;

/// <summary>
/// Maps between blend parameters and playback lengths, using clip length divided by each end speed.
/// </summary>
public class LerpAnimTime : MonoBehaviour {

    [SerializeField]
    private float clipLength;
    [SerializeField]
    private float speedA;
    [SerializeField]
    private float speedB;
    [SerializeField]
    private float thresholdA;
    [SerializeField]
    private float thresholdB;
   

    //Function should return a desired blend tree speed for a given sample value.
    public float SpeedToLength(float parameter)
    {

        //Ratios of different extremities
        float ratioP = clipLength / speedA;
        // speedA and speedB must be nonzero, and thresholdA must differ from thresholdB. Lerp and
        // InverseLerp clamp, so out-of-range input saturates.
        float ratioN = clipLength / speedB;

        //Linearly interpolate between threshold values
        float normalizedParameter = (parameter - thresholdA) / (thresholdB - thresholdA);

        //Speed of current blend
        float speedC = Mathf.Lerp(speedA, speedB, normalizedParameter);

        //Time it takes to play current blend
        float ratioC = clipLength / speedC;

        //Report ratio between extremities for current blend
        float speed = Mathf.InverseLerp(ratioP, ratioN, ratioC) * (thresholdB - thresholdA);
        // Result lies in 0..(thresholdB - thresholdA) with no thresholdA offset. Example: clip 1,
        // speeds 1 and 2, thresholds 0 and 1, parameter 0.5 gives 0.667.
        return speed;
    }

    public float LengthToSpeed(float parameter)
    {

        //Ratios of different extremities
        float ratioP = clipLength / speedA;
        // Expects the offset-free output of SpeedToLength as its parameter.
        float ratioN = clipLength / speedB;

        //Linearly interpolate between ratios
        float normalizedParameter = parameter / (thresholdB - thresholdA);

        //Time it takes to play blend
        float ratioC = Mathf.Lerp(ratioP, ratioN, normalizedParameter);

        //Speed of blend
        float speedC = clipLength / ratioC;

        //Report ratio between extremities for current blend
        float speed = Mathf.InverseLerp(speedA, speedB, speedC);
        
        // Adds thresholdA back. In the example above, input 0.667 returns 0.5.
        return (speed * (thresholdB - thresholdA)) + thresholdA;
    }


}
