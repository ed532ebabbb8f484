/*
 * Empty class; only its BaseAudio attribute, path Audio/LOGIN1 under BGM, holds data.
 */
namespace DistortionMission
{
    [BaseAudio("LOGIN1", "Audio/LOGIN1", "BGM", true, 10f)]
    public class LOGIN1
    {


    }
}
