namespace DistortionMission
{
    /// <summary>
    /// 按钮音效
    /// </summary>
    [BaseAudioAttribute("MAINB1", "Audio/MAINB1", "SFX", false, 10)]
    public class MAINB1
    {
    }
}
