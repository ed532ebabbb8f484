/*
 * Empty marker class whose attribute registers the non-looping BGM-group clip Audio/BGM1.
 */
namespace DistortionMission
{
    [BaseAudioAttribute("BGM1", "Audio/BGM1", "BGM", false, 10)]
    public class BGM1
    {

    }
}
