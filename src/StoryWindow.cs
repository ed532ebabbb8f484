/*
 * Full-screen story window made of four sub-windows, each bound to a child RectTransform: an event
 * dialog, a decision list, a dynamic panel and a slide setting panel. Init registers them once;
 * every Open sizes the window and background to the parent and then loads and opens each
 * sub-window. A received EventMessage with isRefreshEvent set reruns the same setup, and Destroy
 * closes the sub-windows before the base destroy runs.
 */
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using UnityEngine.UI;
using UnityEngine;
using LorreVia.Mgr;
using AssetBundles;
using LitJson;

namespace DistortionMission
{
    [UIAttribute((int)WindowEnum.StoryWindow, "Prefabs/Window/Story/StoryWindow")]
    public class StoryWindow : AWindow<StoryWindowState>
    {


        //组件
        [TransformPath("bg")]
        private RectTransform bg;


        [TransformPath("eventDialog")]
        private RectTransform eventDialog;

        [TransformPath("decisionList")]
        private RectTransform decisionList;

        [TransformPath("dynamicPanel")]
        private RectTransform dynamicPanel;

        [TransformPath("slideSetting")]
        private RectTransform slideSetting;



        public StoryWindow(string path) : base(path) { }

        //初始化，由由于Window是动态克隆的 ，理应当不能写方法
        public override void Init()
        {
            base.Init();

            // Registered once per window instance; GetSubWindow below looks them up by type.
            RegisterSubWindow(new EventWindow(eventDialog));
            RegisterSubWindow(new DecisionWindow(decisionList));
            RegisterSubWindow(new DynamicWindow(dynamicPanel));
            RegisterSubWindow(new SlideSettingWindow(slideSetting));

        }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            initUI();

        }

        private void initUI()
        {
            // initData is empty; all the work, including sub-window setup, happens in
            // initSizeAndPosition.
            initData();
            initSizeAndPosition();
        }



        private void initSizeAndPosition()
        {
            var parentWidth = this.Transform.parent.GetComponent<RectTransform>().rect.width;
            var parentHeight = this.Transform.parent.GetComponent<RectTransform>().rect.height;
            //设置主Panel尺寸
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>(), new Vector2(parentWidth, parentHeight));
            this.Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            this.Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            this.Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 0f, 0f);
            //改变面板大小以及位置
            var width = this.Transform.GetComponent<RectTransform>().rect.width;
            var height = this.Transform.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(this.bg, new Vector2(width, height));
            this.bg.anchorMin = new Vector2(0.5f, 0.5f);
            this.bg.anchorMax = new Vector2(0.5f, 0.5f);
            this.bg.anchoredPosition = new Vector2(0, 0);

            //子窗口Load
            this.GetSubWindow<EventWindow>().Load();
            this.GetSubWindow<DecisionWindow>().Load();
            this.GetSubWindow<DynamicWindow>().Load();
            this.GetSubWindow<SlideSettingWindow>().Load();
            //子窗口打开
            this.GetSubWindow<EventWindow>().Open();
            this.GetSubWindow<DecisionWindow>().Open();
            this.GetSubWindow<DynamicWindow>().Open();
            this.GetSubWindow<SlideSettingWindow>().Open();
        }
        private void initData()
        {


        }

        public override void Destroy()
        {
            // Sub-windows are closed first, then the base destroy runs.
            this.GetSubWindow<EventWindow>().Close();
            this.GetSubWindow<DecisionWindow>().Close();
            this.GetSubWindow<DynamicWindow>().Close();
            this.GetSubWindow<SlideSettingWindow>().Close();
            base.Destroy();
        }
        [UIMessageListenerAttribute]
        private void messageReceive(EventMessage msg)
        {
            BDebug.Log("收到了消息");
            // Only refresh messages act; a refresh repeats all of initUI, so the sub-windows are
            // loaded and opened again while already open.
            if (msg.isRefreshEvent)
            {
                BDebug.Log("收到了消息1");
                this.initUI();
            }
        }

    }

}
