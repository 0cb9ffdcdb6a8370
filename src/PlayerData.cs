using UnityEngine;

/// <summary>
/// Shared movement tuning asset; every object referencing it reads the same values.
/// </summary>
[CreateAssetMenu]
public class PlayerData : ScriptableObject
{
    public float ForwardMoveSpeed;
    public float SideMoveSpeed;
    public bool ignoreDeath;
    public float MeshRotationSpeed = 100f;
    public float MoveBendVal = 32f;
    public float meshRotationInterpol = 32f;
    public float TouchMoveSpeed = 20f;

    public float DeadSpinRotation = 1000;
}
