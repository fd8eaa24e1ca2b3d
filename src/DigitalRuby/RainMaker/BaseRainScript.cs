/*
 * The rain's sounds: the rain plays at RainIntensity and fades out at 0, the wind plays while EnableWind;
 * each through a LoopingAudioSource, whose Update this calls every frame.
 */
using UnityEngine;

namespace DigitalRuby.RainMaker
{
    public class BaseRainScript : MonoBehaviour
    {
        public float RainIntensity;
        public bool EnableWind = true;
        public AudioClip RainSound;
        public AudioClip WindSound;

        private LoopingAudioSource audioSourceRain;
        private LoopingAudioSource audioSourceWind;

        protected virtual void Start()
        {
            audioSourceRain = new LoopingAudioSource(this, RainSound);
            audioSourceWind = new LoopingAudioSource(this, WindSound);
        }

        protected virtual void Update()
        {
            if (RainIntensity > 0.0f)
            {
                audioSourceRain.Play(RainIntensity);
            }
            else
            {
                audioSourceRain.Stop();
            }
            if (EnableWind)
            {
                audioSourceWind.Play(1.0f);
            }
            else
            {
                audioSourceWind.Stop();
            }
            audioSourceRain.Update();
            audioSourceWind.Update();
        }
    }
}
