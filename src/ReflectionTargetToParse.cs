/*
 * Component with public bool, int and float fields and their defaults, which are the three field
 * types the reflection slider panel handles.
 */
using UnityEngine;

public class ReflectionTargetToParse : MonoBehaviour
{
    public bool boolVal;
    public int integer = 3;
    public int integer2 = 4;
    public int integer3 = 6;
    public float float1 = .2f;
    public float float2 = .5f;
    public float float3 = .7f;
}
