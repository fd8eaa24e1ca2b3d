/*
 * Wraps an AudioSource, added to the script's object, that loops one clip and fades toward a
 * target volume instead of jumping to it. Play and Stop only set the target, so the owner must
 * call Update every frame to move the volume.
 */
using UnityEngine;

namespace DigitalRuby.RainMaker
{
    public class LoopingAudioSource
    {
        public AudioSource AudioSource { get; private set; }
        public float TargetVolume { get; private set; }

        public LoopingAudioSource(MonoBehaviour script, AudioClip clip)
        {
            AudioSource = script.gameObject.AddComponent<AudioSource>();
            AudioSource.loop = true;
            AudioSource.clip = clip;
            AudioSource.playOnAwake = false;
            AudioSource.volume = 0.0f;
            AudioSource.Stop();
            TargetVolume = 1.0f;
        }

        public void Play(float targetVolume)
        {
            if (!AudioSource.isPlaying)
            {
                // Starts from silence so that a fresh start fades in.
                AudioSource.volume = 0.0f;
                AudioSource.Play();
            }
            TargetVolume = targetVolume;
        }

        public void Stop()
        {
            TargetVolume = 0.0f;
        }

        public void Update()
        {
            if (AudioSource.isPlaying)
            {
                // Each frame closes a deltaTime share of the gap. For example, going from 0 toward
                // 1 with deltaTime 0.02 gives 0.02, then 0.0396.
                float newVolume = Mathf.Lerp(AudioSource.volume, TargetVolume, Time.deltaTime);
                // The gap only shrinks and never closes, so a fade out ends below a thousandth.
                if (TargetVolume == 0.0f && newVolume < 0.001f)
                {
                    newVolume = 0.0f;
                }
                AudioSource.volume = newVolume;
                if (newVolume == 0.0f)
                {
                    AudioSource.Stop();
                }
            }
        }
    }
}
