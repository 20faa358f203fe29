namespace PuzzleGame.GameObjects
{
    /// <summary>
    /// The values BloomComponent feeds its effects: what counts as bright, how far the glow
    /// spreads, and how bloom and base image are mixed. BlurAmount must stay above zero.
    /// </summary>
    public class BloomSettings
    {
        public float BloomThreshold;
        public float BlurAmount;
        public float BloomIntensity;
        public float BaseIntensity;
        public float BloomSaturation;
        public float BaseSaturation;

        public BloomSettings(float bloomThreshold, float blurAmount,
                             float bloomIntensity, float baseIntensity,
                             float bloomSaturation, float baseSaturation)
        {
            BloomThreshold = bloomThreshold;
            BlurAmount = blurAmount;
            BloomIntensity = bloomIntensity;
            BaseIntensity = baseIntensity;
            BloomSaturation = bloomSaturation;
            BaseSaturation = baseSaturation;
        }

        /// <summary>
        /// The component starts on entry 0; the screens then set intensity and saturation.
        /// </summary>
        public static BloomSettings[] PresetSettings =
        {
            new BloomSettings(0.25f, 4, 1.25f, 1, 1, 1),
        };
    }
}
