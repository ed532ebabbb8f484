namespace DistortionMission
{
    /// <summary>
    /// 赋值方式
    /// </summary>
    public enum AssignMethodEnum
    {
        internetAssign,     // 从服务器拉取
        configFileAssign,   // 从配置文件赋值
    }
}
