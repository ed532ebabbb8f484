/*
 * UI message with two optional flags, both false by default; the story window reruns its layout
 * and sub-window setup when isRefreshEvent is true.
 */
using AssetBundles;
using LorreVia.UFlux;
using UnityEngine;

namespace DistortionMission
{
    public class EventMessage : UIMsgData
    {
        public bool isRefreshEvent;

        public bool isUsePropObj;


        public EventMessage(bool isRefreshEvent = false, bool isUsePropObj = false)
        {
            this.isRefreshEvent = isRefreshEvent;
            this.isUsePropObj = isUsePropObj;
        }

    }

}
