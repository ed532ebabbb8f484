/*
 * Registers two BGM audio entries, each mapping a key to an Audio resource path.
 */
using LorreVia.Mgr;
using UnityEngine;
namespace DistortionMission
{
    [BaseAudioAttribute("SUP1", "Audio/SUP1", "BGM", false, 10f)]
    public class SUP1
    {
    }

    [BaseAudioAttribute("STERROR1", "Audio/STERROR1", "BGM", false, 10f)]
    public class STERROR1
    {
    }

}
