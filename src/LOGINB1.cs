/*
 * Declares an audio entry purely through its attribute; the class body is empty.
 */
using UnityEngine;
using LorreVia.Mgr;
using DistortionMission;

namespace DistortionMission
{
    [BaseAudioAttribute("LOGINB1", "Audio/LOGINB1", "SFX", false, 10f)]
    public class LOGINB1 
    { 
    }
}
