/*
 * Panel that shows the current event's title and description. Opening sizes the panel from its
 * parent and then copies EventManager's pending title and text, so those must be set before Open.
 * The skip button opens the parent's EventWindow and DecisionWindow sub-windows and then closes
 * this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using LorreVia.UFlux;
using LorreVia.UFlux.Components;
using DG.Tweening;
using LorreVia.Sql;
using LorreVia.Mgr;
using LorreVia.Core.Tools;

namespace DistortionMission
{
    /// <summary>
    /// 功能:描述窗口
    /// </summary>
    public class DescManWindow : AWindow
    {
        /// <summary>
        /// 事件描述的标题
        /// </summary>
        [TransformPath("eventTitleText")]
        Text eventTitleText;
        /// <summary>
        /// 事件描述的内容
        /// </summary>
        [TransformPath("eventDescriptionText")]
        Text eventDescriptionText;
        /// <summary>
        /// 跳过按钮，直接进入决策
        /// </summary>
        [TransformPath("skipButton")]
        Button skipButton;


        /// <summary>
        ///  构造方法
        /// </summary>
        public DescManWindow(string path) : base(path)
        {
        }

        public DescManWindow(Transform transform) : base(transform)
        {
        }

        #region 初始化
        public override void Init()
        {
            base.Init();
        }
        
        /// <summary>
        /// 打开
        /// </summary>
        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            this.initUI();
        }


        /// <summary>
        /// 初始化页面
        /// </summary>
        private void initUI()
        {
            this.initSizeAndPosition();
            this.initData();
        }


        /// <summary>
        /// 初始化页面尺寸以及位置等
        /// </summary>
        private void initSizeAndPosition()
        {
            // The panel is two thirds of the parent's width and its full height, shifted left by a
            // tenth of the parent width; a 1200x800 parent gives an 800x800 panel at x = -120.
            float parentWindowWidth = this.Transform.parent.GetComponent<RectTransform>().rect.width;
            float parentWindowHeight = this.Transform.parent.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>(), new Vector2(parentWindowWidth * 2 / 3, parentWindowHeight));
            this.Transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-parentWindowWidth * 1/ 10, 0);


            // Sizes are read back after resizing, so the children scale from the panel rather than
            // from the parent.
            float windowWidth = this.Transform.GetComponent<RectTransform>().rect.width;
            float windowHeight = this.Transform.GetComponent<RectTransform>().rect.height;
            // For an 800x800 panel this gives a 160x80 title, an 800x533 description and a 100x80
            // skip button.
            UiUtils.setSize(this.eventTitleText.GetComponent<RectTransform>(), new Vector2(windowWidth / 5, windowHeight / 10));
            UiUtils.setSize(this.eventDescriptionText.GetComponent<RectTransform>(), new Vector2(windowWidth, windowHeight*2/3));
            UiUtils.setSize(this.skipButton.GetComponent<RectTransform>(), new Vector2(windowWidth /8, windowHeight / 10));

            // In the same example the title sits at y = 300, the description at y = -50 and the
            // skip button at (300, -320).
            this.eventTitleText.rectTransform.anchoredPosition = new Vector2(0, windowHeight*3/8);
            this.eventDescriptionText.rectTransform.anchoredPosition = new Vector2(0, -windowHeight*1/16);
            this.skipButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(windowWidth*3/8, -windowHeight*4/10);
        }

        #endregion

        #region 页面方法

        /// <summary>
        /// 页面中获取数据
        /// </summary>
        private void initData()
        {
            // The text comes from EventManager's willShow fields, not from uiMsg.
            this.eventTitleText.text = EventManager.Inst.willShowTitle;
            this.eventDescriptionText.text = EventManager.Inst.willShowDesc;

        }

        /// <summary>
        /// 跳过页面的方法，如果点击那么会直接打开watch，draw，buy三个按钮供玩家直接选择
        /// </summary>
        [ButtonOnclickAttribute("skipButton", true)]
        private void skip()
        {
            // Both decision views are opened through the parent before this panel closes itself.
            this.Parent.GetSubWindow<EventWindow>().Open();
            this.Parent.GetSubWindow<DecisionWindow>().Open();
            this.Close();
        }
        #endregion
    }
}
