/*
 * Hall screen: entering shows the main hall window and starts the hall music; leaving unloads the
 * hall's windows and stops that music.
 */
using LorreVia.ScreenView;
using LorreVia.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// 大厅
    /// </summary>
    [ScreenView((int)ScreenViewEnum.Hall)]
    public class ScreenView_Hall : IScreenView
    {
        public int Name { get; set; }

        public bool IsLoad { get; private set; }

        public void BeginInit()
        {
            IsLoad = true;
            UIManager.Inst.ShowWindow(WindowEnum.HallMainWindow);
            AudioManager.Inst.playAudio("BGM1");
        }

        public void BeginExit()
        {
            // UnLoadWindow returns early for windows that were never loaded, so unloading every
            // hall window here needs no checks.
            UIManager.Inst.UnLoadWindow(WindowEnum.MenuWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.GameSettingWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.PersonInfoWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.PurifyWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.HallMainWindow);
            AudioManager.Inst.stopAudio("BGM1");
        }

        public void Update(float delta)
        {
        }

        public void FixedUpdate(float delta)
        {
        }
    }
}
