/*
 * Hall screen window that shows the current city's name. Its four buttons play a click sound and
 * open the menu, settings, personal info and purify windows, and a HallMessage can refresh the
 * name or close those four windows.
 */
using LorreVia.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// 大厅主窗口：当前城市名，打开菜单、设置、个人信息、净化
    /// </summary>
    [UIAttribute((int)WindowEnum.HallMainWindow, "Prefabs/Window/Hall/HallMainWindow")]
    public class HallMainWindow : AWindow<MainWindowState>
    {
        public HallMainWindow(string path) : base(path) { }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            // Runs on every open, so the city name reflects any curCity change made while the
            // window was closed.
            initData();
        }

        private void initData()
        {
            int curCity = EventManager.Inst.curCity;
            // curCity indexes the basic config's city array; its showName is a text id translated
            // through the basic language file.
            Props.cityNameText = JsonRelatedManager.Inst.getAStringByBasicConfig(JsonRelatedManager.Inst.basicConfig["city"][curCity]["showName"].ToString());
            CommitProps();
        }

        [UIMessageListener]
        private void messageReceive(HallMessage msg)
        {
            // The two flags are independent, so one message can both refresh the name and close
            // the sub windows.
            if (msg.isSwitchCity)
            {
                initData();
            }
            if (msg.isCloseSubWindow)
            {
                // The null checks skip windows that GetWindow returns as null.
                UIManager.Inst.GetWindow(WindowEnum.MenuWindow)?.Close();
                UIManager.Inst.GetWindow(WindowEnum.GameSettingWindow)?.Close();
                UIManager.Inst.GetWindow(WindowEnum.PersonInfoWindow)?.Close();
                UIManager.Inst.GetWindow(WindowEnum.PurifyWindow)?.Close();
            }
        }

        [ButtonOnclick("cityButton")]
        private void cityButtonOnClick()
        {
            AudioManager.Inst.playAudio("MAINB2");
            UIManager.Inst.ShowWindow(WindowEnum.MenuWindow);
        }

        [ButtonOnclick("settingButton")]
        private void settingButtonOnClick()
        {
            AudioManager.Inst.playAudio("MAINB2");
            UIManager.Inst.ShowWindow(WindowEnum.GameSettingWindow);
        }

        [ButtonOnclick("personInfoButton")]
        private void personInfoButtonOnClick()
        {
            AudioManager.Inst.playAudio("MAINB2");
            UIManager.Inst.ShowWindow(WindowEnum.PersonInfoWindow);
        }

        [ButtonOnclick("purifyButton")]
        private void purifyButtonOnClick()
        {
            AudioManager.Inst.playAudio("MAINB2");
            UIManager.Inst.ShowWindow(WindowEnum.PurifyWindow);
        }
    }
}
