using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View.Props;
using DistortionMission;
using LorreVia.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// 技能窗口状态
    /// </summary>
    public class SkillWindowState : APropsBase
    {
        #region 描述文本
        /// <summary>
        /// 描述字段
        /// </summary>
        [ComponentValueBind("descText", typeof(UnityEngine.UI.Text), "text")]
        public string descText;
        #endregion

        #region 点击按钮文本
        /// <summary>
        /// 按钮文本字段
        /// </summary>
        [ComponentValueBind("userOrBuyButton/Text", typeof(UnityEngine.UI.Text), "text")]
        public string buttonText;
        #endregion
        #region content
        /// <summary>
        /// 页面详细信息字段
        /// </summary>
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<PropItem> ContentList = new PropsList<PropItem>();
        #endregion
        #region dynSv
        /// <summary>
        /// 滚动信息字段
        /// </summary>
        [ComponentValueBind("descTextSW", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<sglDynValueItem> DescTextList = new PropsList<sglDynValueItem>();
        #endregion
    }
}
