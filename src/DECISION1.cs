namespace DistortionMission
{
    /// <summary>
    /// 声音资源索引类
    /// </summary>
    [BaseAudioAttribute("DECISION1", "Audio/DECISION1", "SFX", false, 10)]
    public class DECISION1 
    {
    }
}
