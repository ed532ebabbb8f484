/*
 * View state for an object window, where each field is tied by ComponentValueBind to a child path,
 * component type and property, so assigning a field updates that element.
 */
using LorreVia.UFlux;
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View.Props;
using UnityEngine.UI;
namespace DistortionMission
{
    public class ObjectWindowState : APropsBase
    {
        /// <summary>
        /// The list drives the ScrollView's ContentMap through ScrollRectAdaptor; descTextSW works
        /// the same way.
        /// </summary>
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<PropItem> ContentList = new PropsList<PropItem>();

        [ComponentValueBind("descTextSW", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<sglDynValueItem> DescTextList = new PropsList<sglDynValueItem>();

        [ComponentValueBind("descText", typeof(Text), "text")]
        public string descText = "";

        [ComponentValueBind("userOrBuyButton/Text", typeof(Text), "text")]
        public string userOrBuyButtonText = "";
        [ComponentValueBind("saleButton/Text", typeof(Text), "text")]
        public string saleButtonText = "";
    }
}
