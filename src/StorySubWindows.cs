/*
 * Story sub-windows built on an existing Transform rather than a prefab path: a list of decision
 * buttons, a list of shown story values, and a side bar with settings and return-to-hall buttons.
 * Each Open calls the base first, rebuilds its props and commits them. List fields go through the
 * props binder to a ScrollRectAdaptor, which creates one cell per item.
 */
using LorreVia.Mgr;
using LorreVia.ScreenView;
using LorreVia.UFlux;
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
    public class DecisionWindowState : APropsBase
    {
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<ButtonTextItem> ContentList = new PropsList<ButtonTextItem>();
    }

    /// <summary>
    /// 决策窗口：当前事件的决策按钮
    /// </summary>
    public class DecisionWindow : AWindow<DecisionWindowState>
    {
        public DecisionWindow(Transform transform) : base(transform) { }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            initData();
        }

        private void initData()
        {
            Props.ContentList.Clear();
            foreach (var decisionId in EventManager.Inst.getCurDecisionIdList())
            {
                // Each button's closure captures its own copy of the decision id.
                string id = decisionId;
                ButtonTextItem item = new ButtonTextItem();
                // The adaptor instantiates cells of this type, so it must be set before
                // committing.
                item.ComponentType = typeof(Component_ButtonTextItem);
                item.singleText = JsonRelatedManager.Inst.getAString(EventManager.Inst.getDecision(id).mapName);
                item.fontSize = 25;
                item.buttonAction = () =>
                {
                    AudioManager.Inst.playAudio("DECISION1");
                    EventManager.Inst.chooseDecision(id);
                };
                Props.ContentList.Add(item);
            }
            // New item objects are created on every Open, so the adaptor matches none of the old
            // cells by reference and rebuilds them all.
            CommitProps();
        }
    }

    public class DynamicWindowState : APropsBase
    {
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")]
        public PropsList<sglDynValueItem> DynValueList = new PropsList<sglDynValueItem>();
    }

    /// <summary>
    /// 数值窗口：剧情信息中显示中的untEvtN、GloCtlN
    /// </summary>
    public class DynamicWindow : AWindow<DynamicWindowState>
    {
        public DynamicWindow(Transform transform) : base(transform) { }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            initData();
        }

        private void initData()
        {
            IValueData storyInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            // Clearing also drops any pending change marks.
            Props.DynValueList.Clear();
            foreach (var prefix in new[] { "untEvt", "GloCtl" })
            {
                // Checks ten numbered values per prefix, untEvt ones first, so there are at most
                // twenty rows.
                for (int i = 1; i <= 10; i++)
                {
                    string name = prefix + i;
                    // Builds the flag name by capitalising the first letter. Example: name
                    // "untEvt3" checks "isUntEvt3Show"; if that is "true", the row reads the value
                    // of "untEvt3ShowText", then ": ", then the value of "untEvt3".
                    if (storyInfo.getValue("is" + char.ToUpper(name[0]) + name.Substring(1) + "Show").singleResult == "true")
                    {
                        sglDynValueItem item = new sglDynValueItem();
                        item.ComponentType = typeof(Component_sglDynValueItem);
                        item.singleText = storyInfo.getValue(name + "ShowText").singleResult + ": " + storyInfo.getValue(name).singleResult;
                        Props.DynValueList.Add(item);
                    }
                }
            }
            CommitProps();
        }
    }

    public class SlideSettingWindowState : APropsBase
    {
        [ComponentValueBind("settingButton/Text", typeof(Text), "text")]
        public string settingButtonText = "";
        [ComponentValueBind("backButton/Text", typeof(Text), "text")]
        public string backButtonText = "";
    }

    /// <summary>
    /// 剧情侧栏：设置，回到大厅
    /// </summary>
    public class SlideSettingWindow : AWindow<SlideSettingWindowState>
    {
        public SlideSettingWindow(Transform transform) : base(transform) { }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            Props.settingButtonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000158");
            Props.backButtonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000159");
            CommitProps();
        }

        [ButtonOnclick("settingButton")]
        private void settingButtonOnClick()
        {
            AudioManager.Inst.playAudio("SLIDE1");
            // ShowWindow loads the settings window if needed and raises it above the other
            // windows.
            UIManager.Inst.ShowWindow(WindowEnum.GameSettingWindow);
        }

        [ButtonOnclick("backButton")]
        private void backButtonOnClick()
        {
            AudioManager.Inst.playAudio("SLIDE1");
            ScreenViewManager.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Hall);
        }
    }
}
