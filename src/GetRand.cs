/*
 * An event effect that stores a random double in the range [0, 1) into the number property named
 * by outputArgs[0]. Each call seeds a new Random from the hash of a new Guid.
 */
using System;
using System.Collections.Generic;
using LorreVia.Mgr;

namespace DistortionMission
{
    [EventEffectAttribute((int)EventEffectEnum.GetRand, "参数0：背景图片相对于runtime的路径")]
    public class GetRand : IEventEffect
    {
        public void executeEffect(List<string> outputArgs, List<string> inputArgs)
        {
            string targetNPVName = outputArgs[0];
            double jieguo = (new Random(Guid.NewGuid().GetHashCode ()).NextDouble());
            StringToOperation.setNumberPropertyValue(targetNPVName, jieguo.ToString());
            BDebug.Log("GetRand  "+ jieguo.ToString());
        }
    }
}
