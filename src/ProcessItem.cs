/*
 * Defines one progress row, with texts and a slider value bound by path, and its cell component,
 * whose prefab path comes from the Component attribute.
 */
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// 剧情进度项
    /// </summary>
    public class ProcessItem : APropsBase
    {
        [ComponentValueBind("storyText", typeof(Text), "text")]
        public string storyText = "";
        [ComponentValueBind("ratioText", typeof(Text), "text")]
        public string ratioText = "";
        /// <summary>
        /// Written through Slider.value, so the float is held within the slider's min and max.
        /// </summary>
        [ComponentValueBind("process", typeof(Slider), "value")]
        public float process;
        [ComponentValueBind("score", typeof(Text), "text")]
        public string score = "";
    }

    [Component("Prefabs/Window/Common/processItem", false)]
    public class Component_ProcessItem : ATComponent<ProcessItem>
    {
        [TransformPath("process")] private Slider process;

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            // 进度条只显示，不可拖动
            this.process.interactable = false;
        }
    }
}
