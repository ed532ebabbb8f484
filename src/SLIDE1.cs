/*
 * Defines the SLIDE1 sound effect entirely through its attribute: clip path, no looping, the SFX
 * mixer group and an initial volume of 10.
 */
using LorreVia.ResourceMgr;
using UnityEngine;
using UnityEngine.Audio;

namespace DistortionMission
{
    [BaseAudioAttribute(audioName: "SLIDE1",
                                     audioClipAssetPath: "Audio/SLIDE1",
                                     isPlayLoop: false ,
                                     groupName : "SFX",
                                     initVolume: 10f)]
    public class SLIDE1
    {
       

    }

}
