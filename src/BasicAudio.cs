/*
 * Stores an asset path and group name, and points curDescQueue at one of the shared description
 * queues held by DescGenManager.Inst.
 */
using System.Collections;
using System.Collections.Generic;
using LorreVia.Service;
using UnityEngine;
using UnityEngine.UI;
using DistortionMission;

namespace DistortionMission
{
    public class BasicAudio
    {
        public string assetsUrlPath{ get; private set; }

        public string groupName{ get; private set; }

        public Queue<DescEntity> curDescQueue;
        
        public virtual void getDescGen(int descId,int whichQueue = 0)
        {
            // 0 selects the pre-event list and 1 selects the inner-event list; any other value
            // leaves curDescQueue as it was.
            switch (whichQueue)
            {
                case 0:
                    curDescQueue=DescGenManager.Inst.eventPreDescList;
                    break;
                case 1:
                    curDescQueue=DescGenManager.Inst.eventInnerDescList;
                    break;
            }
        }
    }
}
