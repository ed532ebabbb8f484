/*
 * Props and component for one line of text in a value display. The props hold the text, which is
 * bound to the root Text's text, along with font size and colour. Open applies the size and colour
 * to that Text before committing the props.
 */
using UnityEngine;
using UnityEngine.UI;
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;

namespace DistortionMission
{
    /// <summary>
    /// 数值属性对应的单个item
    /// </summary>
    public class sglDynValueItem : APropsBase
    {
        /// <summary>
        /// 展示的单个文本内容
        /// </summary>
        [ComponentValueBind("", typeof(Text), "text")]

        public string singleText = "";
        /// <summary>
        /// 文字大小
        /// </summary>
        public int fontSize = 14;
        /// <summary>
        /// 展示的文本颜色，rgb色域为0到255，alpha，不透明度值为0到1
        /// </summary>
        public float fontColorR = 255;
        public float fontColorG = 255;
        public float fontColorB = 255;
        public float fontColorA = 255;

    }

    /// <summary>
    /// 功能: 数值模块的文本展示组件
    /// </summary>
    [Component("Prefabs/Window/Common/sglDynValueItem", false)]
    public class Component_sglDynValueItem : ATComponent<sglDynValueItem>
    {
        /// <summary>
        /// 需要名称展示店的文本
        /// </summary>
        [TransformPath("")]

        Text singleText;

        #region 初始化
        public override void Init()
        {
            base.Init();
        }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            this.singleText.fontSize = this.Props.fontSize;
            // RGB channels are divided by 255 to fit Color's 0 to 1 range, so 128 gives about
            // 0.502; alpha is passed as given.
            this.singleText.color = new Color(this.Props.fontColorR / 255f, this.Props.fontColorG / 255f,this.Props.fontColorB / 255f, this.Props.fontColorA);
            this.CommitProps();
        }
        #endregion
    }
}
