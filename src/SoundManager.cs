using UnityEngine;

/// <summary>
/// The background music.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    private AudioSource music;

    void Awake()
    {
        instance = this;
        music = gameObject.AddComponent("AudioSource") as AudioSource;
    }

    /// <summary>
    /// Plays sound/name looped; an empty name keeps the music that plays.
    /// </summary>
    public void changeBackSound(string soundName)
    {
        if (soundName == string.Empty)
        {
            return;
        }
        music.clip = Resources.Load("sound/" + soundName, typeof(AudioClip)) as AudioClip;
        music.loop = true;
        music.Play();
    }
}
