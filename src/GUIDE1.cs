/*
 * Declares an empty type whose only content is an audio attribute naming GUIDE1, Audio/GUIDE1 and
 * SFX.
 */
using LorreVia.Mgr;
using LorreVia.UFlux;
using LorreVia.UFlux.View;
using UnityEngine;
using static UnityEngine.UI.Button;
using DistortionMission;
using UnityEngine.UI;

namespace DistortionMission
{
    [BaseAudioAttribute("GUIDE1", "Audio/GUIDE1", "SFX", false, 10)]
    public class GUIDE1
    {
        
    }
}
