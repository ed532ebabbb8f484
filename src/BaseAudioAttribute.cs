/*
 * Attribute carrying one sound's playback settings: its name, clip asset path, mixer group name,
 * looping flag and starting volume. The audio name also serves as the string tag handed to the
 * base manager attribute.
 */
using LorreVia.Mgr;

namespace DistortionMission
{
    public class BaseAudioAttribute : ManagerAttribute
    {
        /// <summary>
        /// 音频名称
        /// </summary>
        public string audioName { get; private set; }

        /// <summary>
        /// 音频资源路径
        /// </summary>
        public string audioClipAssetPath { get; private set; }

        /// <summary>
        /// 是否循环播放
        /// </summary>
        public bool isPlayLoop { get; private set; }

        /// <summary>
        /// 初始音量
        /// </summary>
        public float initVolume { get; private set; }

        /// <summary>
        /// audioMixerGroup 名称
        /// </summary>
        public string groupName { get; private set; }
        
        /// <summary>
        /// Looping defaults to off and the initial volume to 10, the same values that the BGM1 and
        /// SURE1 markers pass explicitly.
        /// </summary>
        public BaseAudioAttribute(string audioName, string audioClipAssetPath,string groupName , bool isPlayLoop = false, float initVolume = 10) : base(audioName)
        {
            this.audioName = audioName;
            this.audioClipAssetPath = audioClipAssetPath;
            this.isPlayLoop = isPlayLoop;
            this.initVolume = initVolume;
            this.groupName = groupName;
        }
    }
}
