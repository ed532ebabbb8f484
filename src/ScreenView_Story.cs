/*
 * Drives the story screen's lifecycle. The playlist comes from the config named after the current
 * story plus "_Event". BeginExit stops the audio before it unloads the story windows and commits
 * game info.
 */
using System.Collections.Generic;
using LitJson;
using LorreVia.ScreenView;
using LorreVia.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// 剧情：进入时轮播剧情音乐，退出时停止并提交游戏信息
    /// </summary>
    [ScreenView((int)ScreenViewEnum.Story)]
    public class ScreenView_Story : IScreenView
    {
        public int Name { get; set; }

        public bool IsLoad { get; private set; }

        public void BeginInit()
        {
            IsLoad = true;
            UIManager.Inst.ShowWindow(WindowEnum.StoryWindow);
            // Example: for current story X, this reads config "X_Event" and takes its "audio"
            // entry.
            JsonData audio = JsonRelatedManager.Inst.getConfig(EventManager.Inst.curStory + "_Event")["audio"];
            // Round-trips through JSON text to turn the JsonData array into a List<string>.
            AudioManager.Inst.startStory(JsonMapper.ToObject<List<string>>(audio.ToJson()));
        }

        public void BeginExit()
        {
            AudioManager.Inst.stopStory();
            UIManager.Inst.UnLoadWindow(WindowEnum.GameSettingWindow);
            UIManager.Inst.UnLoadWindow(WindowEnum.StoryWindow);
            ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo).commitChange();
        }

        public void Update(float delta)
        {
        }

        public void FixedUpdate(float delta)
        {
        }
    }
}
