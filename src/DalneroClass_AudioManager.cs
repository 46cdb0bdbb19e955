using UnityEngine;

/// <summary>
/// Plays the game's sounds; clips are indexed by AudioType.
/// </summary>
public class DalneroClass_AudioManager : MonoBehaviour
{
    public static DalneroClass_AudioManager instance;

    public AudioClip[] clips;

    AudioSource source;

    void Awake()
    {
        instance = this;
        source = GetComponent<AudioSource>();
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void play(AudioType type)
    {
        source.PlayOneShot(clips[(int)type]);
    }
}
