/*
 * An empty class carrying only the BaseAudioAttribute settings for SSTAR1.
 */
namespace DistortionMission
{
    [BaseAudioAttribute("SSTAR1", "Audio/SSTAR1", "BGM", false, 10f)]
    public class SSTAR1
    {
    }
}
