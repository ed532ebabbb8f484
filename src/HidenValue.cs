using System.Collections.Generic;
using LorreVia;
using LorreVia.Mgr;
using DistortionMission;



namespace DistortionMission
{
    /// <summary>
    /// Arguments are read in pairs: the first of each pair names a value to hide, the second is
    /// only logged.
    /// </summary>
    [EventEffect((int)EventEffectEnum.HidenValue, "入参0：隐藏值，入参1：隐藏值，以此类推")]
    public class HidenValue : IEventEffect
    {
        public void excuteEffect(List<string> outputArgs, List<string> inputputArgs)
        {
            IValueData storyInfo = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            // The bound is Count-1 and the body advances i a second time, so with 5 arguments
            // pairs (0,1) and (2,3) are used and the last is skipped.
            for (int i = 0; i < inputputArgs.Count-1; i++)
            {
                storyInfo.setValue("is"+char.ToUpper(inputputArgs[i][0])+inputputArgs[i].Substring(1) + "Show", "false");
                i++;
                BDebug.Log("InitValue excuteEffect   " +inputputArgs[i]);
            }
        }
    }
}
