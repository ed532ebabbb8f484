/*
 * Empty class; only its BaseAudio attribute, path Audio/MAINB2 under SFX, holds data.
 */
namespace DistortionMission
{
    [BaseAudio("MAINB2", "Audio/MAINB2", "SFX", false, 10f)]
    public class MAINB2
    {


    }
}
