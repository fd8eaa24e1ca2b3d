/*
 * Space toggles rain between off and full intensity and flips wind along with it; wind starts
 * disabled, and with no RainScript assigned nothing happens.
 */
using UnityEngine;

namespace DigitalRuby.RainMaker
{
    public class DemoScriptStartRainOnSpaceBar : MonoBehaviour
    {
        public BaseRainScript RainScript;

        void Start()
        {
            if (RainScript == null)
            {
                return;
            }

            RainScript.EnableWind = false;
        }

        void Update()
        {
            if (RainScript == null)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                // Any nonzero intensity counts as on, so 0.4 becomes 0 and 0 becomes 1.
                RainScript.RainIntensity = (RainScript.RainIntensity == 0.0f ? 1.0f : 0.0f);
                RainScript.EnableWind = !RainScript.EnableWind;
            }
        }
    }
}
