/*
 * Describes a menu button cell and the component that renders it. The props binder pushes the
 * bound fields; size, colour and font size have no binding and are applied once in Open.
 */
using System;
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// 菜单按钮项
    /// </summary>
    public class PropItem : APropsBase
    {
        /// <summary>
        /// Unbound fields are skipped by the binder, so changing them and committing again has no
        /// visible effect.
        /// </summary>
        public float width = 200;
        public float height = 50;
        public Color buttonImgColor = Color.white;
        public Color isSelectedColor = Color.white;
        [ComponentValueBind("desc", typeof(Text), "text")]
        public string desc = "";
        [ComponentValueBind("Text", typeof(Text), "text")]
        public string buttonText = "";
        public int buttonTextFontSize = 14;
        [ComponentValueBind("num", typeof(Text), "text")]
        public string num = "";
        /// <summary>
        /// An empty path means the cell's root; the binder wires this Action to the Button's
        /// onClick.
        /// </summary>
        [ComponentValueBind("", typeof(Button), "onClick")]
        public Action buttonAction;
    }

    [Component("Prefabs/Window/Common/propItem", false)]
    public class Component_PropItem : ATComponent<PropItem>
    {
        [TransformPath("")] private Image buttonImg;
        [TransformPath("Text")] private Text buttonText;

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>(), new Vector2(Props.width, Props.height));
            this.buttonImg.color = Props.buttonImgColor;
            this.buttonText.fontSize = Props.buttonTextFontSize;
        }
    }
}
