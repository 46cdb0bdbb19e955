using UnityEngine;

/// <summary>
/// Tilt steering: the device's sideways tilt as -1..1.
/// </summary>
public class DalneroClass_GravityManager : MonoBehaviour
{
    public static DalneroClass_GravityManager instance;

    [HideInInspector]
    public float InputLeftOrRight;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        InputLeftOrRight = Mathf.Clamp(Input.acceleration.x, -1, 1);
    }
}
