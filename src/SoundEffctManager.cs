/*
 * Plays effect clips loaded by number from Resources: idx 3 loads sound/effect3. Awake sets the
 * static instance and adds two AudioSources. playEffectSound uses the first and playEffectSound2
 * the second, so two effects can overlap. playEffectSoundDelay waits in a coroutine and then plays
 * on the first source. Each call loads its clip again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Effect sounds, sound/effect1 and on, on two sources so that two can sound at once.
/// </summary>
public class SoundEffctManager : MonoBehaviour
{
    public static SoundEffctManager instance;
    private AudioSource source;
    private AudioSource source2;

    void Awake()
    {
        instance = this;
        source = gameObject.AddComponent("AudioSource") as AudioSource;
        source2 = gameObject.AddComponent("AudioSource") as AudioSource;
    }

    public void playEffectSound(int idx)
    {
        source.PlayOneShot(getClip(idx));
    }

    public void playEffectSound2(int idx)
    {
        source2.PlayOneShot(getClip(idx));
    }

    public void playEffectSoundDelay(int idx, float delay)
    {
        StartCoroutine(playDelay(idx, delay));
    }

    private IEnumerator playDelay(int idx, float delay)
    {
        yield return new WaitForSeconds(delay);
        playEffectSound(idx);
    }

    private AudioClip getClip(int idx)
    {
        return Resources.Load("sound/effect" + idx, typeof(AudioClip)) as AudioClip;
    }
}
