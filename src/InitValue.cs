/*
 * An event effect that reads inputArgs as name/key pairs. For each pair, it stores the key's
 * looked-up string as nameShowText in the story info, and sets isNameShow, with the name's first
 * letter capitalised, to "true".
 */
using System.Collections.Generic;
using LorreVia.Mgr;

namespace DistortionMission
{
    [EventEffectAttribute((int)EventEffectEnum.InitValue, "参数0：背景图片相对于runtime的路径")]
    public class InitValue : IEventEffect
    {
        public void executeEffect(List<string> outputArgs, List<string> inputArgs)
        {
            IValueData vData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);/*剧情信息*/
            // The loop moves two places per pass, so an odd last name with no key is skipped. By
            // the time of the log, i already points at the key.
            for (int i = 0; i < inputArgs.Count-1; i++)
            {
                vData.setValue(inputArgs[i]+"ShowText",JsonRelatedManager.Inst.getAString(inputArgs[i+1]));
                vData.setValue("is"+char.ToUpper(inputArgs[i][0])+inputArgs[i].Substring(1)+"Show","true");
                i++;
                BDebug.Log("InitValue executeEffect   " + inputArgs[i]);
            }
        }
    }
}
