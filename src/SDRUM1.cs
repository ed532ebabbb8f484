/*
 * Empty class; only its BaseAudio attribute, path Audio/SDRUM1 under BGM, holds data.
 */
namespace DistortionMission
{
    [BaseAudio("SDRUM1", "Audio/SDRUM1", "BGM", false, 10f)]
    public class SDRUM1
    {


    }
}
