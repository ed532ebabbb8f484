using System.Collections.Generic;
using LorreVia.Mgr;

namespace DistortionMission
{
    [EventEffectAttribute((int)EventEffectEnum.InitValue, "参数0：背景图片相对于runtime的路径")]
    public class InitValue : IEventEffect
    {
        public void excuteEffect(List<string> outputArgs, List<string> inputputArgs)
        {
            IValueData vData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);/*剧情信息*/
            for (int i = 0; i < inputputArgs.Count-1; i++)
            {
                vData.setValue(inputputArgs[i]+"ShowText",JsonRelatedManager.Inst.getAString(inputputArgs[i+1]));
                vData.setValue("is"+char.ToUpper(inputputArgs[i][0])+inputputArgs[i].Substring(1)+"Show","true");
                i++;
                BDebug.Log("InitValue excuteEffect   " + inputputArgs[i]);
            }
        }
    }
}
