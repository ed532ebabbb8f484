/*
 * Two notice windows share one state that holds a description and a close-button label. Each Open
 * calls the base first, fills both texts from basic-config keys, then commits them to the bound
 * Text components. The close button plays a sound and closes the window.
 */
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using UnityEngine.UI;

namespace DistortionMission
{
    public class NoticeWindowState : APropsBase
    {
        [ComponentValueBind("desc", typeof(Text), "text")]
        public string desc = "";
        [ComponentValueBind("closeButton/Text", typeof(Text), "text")]
        public string closeButtonText = "";
    }

    /// <summary>
    /// 实名认证提示窗口
    /// </summary>
    [UIAttribute((int)WindowEnum.RealNameAuthWindow, "Prefabs/Window/Login/RealNameAuthWindow")]
    public class RealNameAuthWindow : AWindow<NoticeWindowState>
    {
        /// <summary>
        /// UIManager constructs windows with the prefab path from the UIAttribute, so this
        /// constructor must stay.
        /// </summary>
        public RealNameAuthWindow(string path) : base(path) { }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            Props.desc = JsonRelatedManager.Inst.getAStringByBasicConfig("000153");
            Props.closeButtonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000155");
            CommitProps();
        }

        /// <summary>
        /// Calls Close rather than UIManager.UnLoadWindow, so the instance stays in the window map
        /// and is reused by the next ShowWindow.
        /// </summary>
        [ButtonOnclick("closeButton")]
        private void closeButtonOnClick()
        {
            AudioManager.Inst.playAudio("SURE1");
            this.Close();
        }
    }

    /// <summary>
    /// 新账号指引窗口
    /// </summary>
    [UIAttribute((int)WindowEnum.GuideWindow, "Prefabs/Window/Hall/GuideWindow")]
    public class GuideWindow : AWindow<NoticeWindowState>
    {
        public GuideWindow(string path) : base(path) { }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            AudioManager.Inst.playAudio("GUIDE1");
            Props.desc = JsonRelatedManager.Inst.getAStringByBasicConfig("000154");
            Props.closeButtonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000155");
            CommitProps();
        }

        [ButtonOnclick("closeButton")]
        private void closeButtonOnClick()
        {
            AudioManager.Inst.playAudio("ClOSE1");
            this.Close();
        }
    }
}
