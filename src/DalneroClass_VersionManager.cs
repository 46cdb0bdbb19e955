using UnityEngine;

/// <summary>
/// Holds the rider textures, player_01 to player_05.
/// </summary>
public class DalneroClass_VersionManager : MonoBehaviour
{
    public static DalneroClass_VersionManager instance;

    public Texture[] AllTexRole_;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
