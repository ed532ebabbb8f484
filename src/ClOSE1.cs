namespace DistortionMission
{
    /// <summary>
    /// 关闭音效
    /// </summary>
    [BaseAudioAttribute("ClOSE1", "Audio/ClOSE1", "SFX", false, 10)]
    public class ClOSE1
    {
    }
}
