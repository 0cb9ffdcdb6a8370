/*
 * Bobs the object up and down each frame, setting its local y from Perlin noise sampled over the
 * time since the level loaded, while keeping local x and z.
 */
using UnityEngine;


public class smoothRandomNoise : MonoBehaviour
{
    public Transform thisTrans;
    public float perlinVal;

    void Start ()
    {
        thisTrans = transform;
    }

    void Update ( )
    {
            perlinVal  = (Mathf.PerlinNoise(0, Time.timeSinceLevelLoad).Remap(0, 1, -1, 1)/4);
        thisTrans.localPosition = new Vector3   ( thisTrans.localPosition.x,perlinVal,thisTrans.localPosition.z );
    }
}
