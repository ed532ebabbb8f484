/*
 * State classes for the menu, settings and personal info windows. Each tagged field's path must
 * match a node in the window's prefab. The props binder writes strings to Text.text and hands each
 * PropsList to the ScrollRectAdaptor on the ScrollView node, which builds one cell per item.
 */
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// 菜单窗口状态
    /// </summary>
    public class MenuWindowState : APropsBase
    {
        /// <summary>
        /// For adaptor bindings the binder ignores the property name and assigns the list directly,
        /// which rebuilds the cells; the field value must be a PropsList.
        /// </summary>
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<PropItem> ContentList = new PropsList<PropItem>();
    }

    /// <summary>
    /// 设置窗口状态
    /// </summary>
    public class SettingWindowState : APropsBase
    {
        /// <summary>
        /// The label lives on the button's child Text node, not on the button itself.
        /// </summary>
        [ComponentValueBind("saveButton/Text", typeof(Text), "text")]
        public string saveButtonText = "";
        /// <summary>
        /// Three labels at the window root; an empty string clears the text.
        /// </summary>
        [ComponentValueBind("bgmText", typeof(Text), "text")]
        public string bgmText = "";
        [ComponentValueBind("effectText", typeof(Text), "text")]
        public string effectText = "";
        [ComponentValueBind("languageText", typeof(Text), "text")]
        public string languageText = "";
    }

    /// <summary>
    /// 个人信息窗口状态：属性名与属性值成对放在infoPanel中
    /// </summary>
    public class PersonInfoWindowState : APropsBase
    {
        /// <summary>
        /// Name and id sit directly under the window root; the rest are under infoPanel.
        /// </summary>
        [ComponentValueBind("nickName", typeof(Text), "text")]
        public string nickName = "";
        [ComponentValueBind("userId", typeof(Text), "text")]
        public string userId = "";
        /// <summary>
        /// Fields come in pairs, a label and its Value counterpart: strHp goes to infoPanel/strHp
        /// and strHpValue to infoPanel/strHpValue. A missing node is logged, and only that field is
        /// skipped.
        /// </summary>
        [ComponentValueBind("infoPanel/strHp", typeof(Text), "text")]
        public string strHp = "";
        [ComponentValueBind("infoPanel/strHpValue", typeof(Text), "text")]
        public string strHpValue = "";
        [ComponentValueBind("infoPanel/sanHp", typeof(Text), "text")]
        public string sanHp = "";
        [ComponentValueBind("infoPanel/sanHpValue", typeof(Text), "text")]
        public string sanHpValue = "";
        [ComponentValueBind("infoPanel/strAtk", typeof(Text), "text")]
        public string strAtk = "";
        [ComponentValueBind("infoPanel/strAtkValue", typeof(Text), "text")]
        public string strAtkValue = "";
        [ComponentValueBind("infoPanel/strDen", typeof(Text), "text")]
        public string strDen = "";
        [ComponentValueBind("infoPanel/strDenValue", typeof(Text), "text")]
        public string strDenValue = "";
        [ComponentValueBind("infoPanel/sanAtk", typeof(Text), "text")]
        public string sanAtk = "";
        [ComponentValueBind("infoPanel/sanAtkValue", typeof(Text), "text")]
        public string sanAtkValue = "";
        [ComponentValueBind("infoPanel/sanDen", typeof(Text), "text")]
        public string sanDen = "";
        [ComponentValueBind("infoPanel/sanDenValue", typeof(Text), "text")]
        public string sanDenValue = "";
        [ComponentValueBind("infoPanel/relFrg", typeof(Text), "text")]
        public string relFrg = "";
        [ComponentValueBind("infoPanel/relFrgValue", typeof(Text), "text")]
        public string relFrgValue = "";
        [ComponentValueBind("infoPanel/faction", typeof(Text), "text")]
        public string faction = "";
        [ComponentValueBind("infoPanel/factionValue", typeof(Text), "text")]
        public string factionValue = "";
        [ComponentValueBind("infoPanel/role", typeof(Text), "text")]
        public string role = "";
        [ComponentValueBind("infoPanel/roleValue", typeof(Text), "text")]
        public string roleValue = "";
        [ComponentValueBind("infoPanel/rainbow", typeof(Text), "text")]
        public string rainbow = "";
        [ComponentValueBind("infoPanel/rainbowValue", typeof(Text), "text")]
        public string rainbowValue = "";
        /// <summary>
        /// Each item needs its ComponentType set before commit, because the adaptor instantiates
        /// that type for the row.
        /// </summary>
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<ProcessItem> ContentList = new PropsList<ProcessItem>();
    }
}
