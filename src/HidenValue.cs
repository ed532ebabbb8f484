using System.Collections.Generic;
using LorreVia;
using LorreVia.Mgr;
using DistortionMission;



namespace DistortionMission
{
    /// <summary>
    /// Each argument names a value to hide.
    /// </summary>
    [EventEffect((int)EventEffectEnum.HidenValue, "入参0：隐藏值，入参1：隐藏值，以此类推")]
    public class HidenValue : IEventEffect
    {
        public void excuteEffect(List<string> outputArgs, List<string> inputputArgs)
        {
            IValueData storyInfo = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            for (int i = 0; i < inputputArgs.Count; i++)
            {
                storyInfo.setValue("is"+char.ToUpper(inputputArgs[i][0])+inputputArgs[i].Substring(1) + "Show", "false");
                BDebug.Log("InitValue excuteEffect   " +inputputArgs[i]);
            }
        }
    }
}
