/*
 * Hides named StoryInfo values by setting a matching flag key to "false" for each argument.
 */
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
        public void executeEffect(List<string> outputArgs, List<string> inputArgs)
        {
            // Fetched on every call, with no caching.
            IValueData storyInfo = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            for (int i = 0; i < inputArgs.Count; i++)
            {
                // Builds the flag key by capitalising the argument's first letter: "strHp" becomes
                // "isStrHpShow". An empty argument throws IndexOutOfRangeException at [0].
                storyInfo.setValue("is"+char.ToUpper(inputArgs[i][0])+inputArgs[i].Substring(1) + "Show", "false");
                BDebug.Log("HidenValue executeEffect   " +inputArgs[i]);
            }
        }
    }
}
