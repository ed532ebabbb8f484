/*
 * Empty marker class whose attribute registers the non-looping SFX-group clip Audio/SURE1.
 */
namespace DistortionMission
{
    [BaseAudioAttribute("SURE1", "Audio/SURE1", "SFX", false, 10)]
    public class SURE1
    {

    }
}
