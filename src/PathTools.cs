using System;

namespace DistortionMission
{
    /// <summary>
    /// 路径设置
    /// </summary>
    public static class PathTools
    {
        /// <summary>
        /// 游戏服务器地址，环境变量DM_SVR_PATH可改，默认本机
        /// </summary>
        public static string SvrPath { get; set; } = Environment.GetEnvironmentVariable("DM_SVR_PATH") ?? "http://127.0.0.1:8082/";
    }
}
