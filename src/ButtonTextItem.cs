/*
 * Defines the props for a reusable text button and the component that displays it. The attributed
 * fields bind the click handler and the label text. Open then copies the font size and colour from
 * the props onto the Text child before it commits the props.
 */
using System;
using LorreVia.UIWidget;
using UnityEngine;
using UnityEngine.UI; 
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using DistortionMission;



namespace DistortionMission
{
    public class ButtonTextItem:APropsBase
    {

        [ComponentValueBind("", typeof(Button), "onClick")]
        public Action buttonAction;

        [ComponentValueBind("Text", typeof(Text), "text")]
        public string singleText = "";

        public int fontSize =14;
        
        /// <summary>
        /// Colour channels use a 0–255 scale. Open divides R, G and B by 255 to reach Unity's 0–1
        /// range, so the default of 255 gives full intensity on each of them.
        /// </summary>
        public float fontColorR = 255;
        public float fontColorG = 255;
        public float fontColorB = 255;
        public float fontColorA = 255;
    }
    
    [Component("Prefabs/Window/Common/buttonTextItem", false)]
    public class Component_ButtonTextItem:ATComponent<ButtonTextItem>
    {


        [TransformPath("Text")] private Text singleText;



        public override void Init()
        {
            base.Init();
        }

        
        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);

            // Styling is applied after base.Open and before CommitProps, so the label is already
            // sized and coloured when the bound text is pushed.
            this.singleText.fontSize =Props.fontSize;
            this.singleText.color = new Color( Props.fontColorR / 255f, Props.fontColorG / 255f, Props.fontColorB / 255f, Props.fontColorA);
            
            CommitProps();
        }

    }
}
