/*
 * Flags telling which audio processing features are on; Equalizer and Spectrum have no members and
 * carry no data.
 */
namespace MinoBex
{
    public class AudioProcessor
    {
        public class Settings
        {
            public bool bIsPressent;
            public bool bEqualizerEnabled;
            public bool bSpectrumEnabled;
            public bool bAgcEnabled;
        }

        public class Equalizer
        {
        }

        public class Spectrum
        {
        }
    }
}
