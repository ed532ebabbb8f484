/// <summary>
/// 日志
/// </summary>
public static class BDebug
{
    /// <summary>
    /// Both methods pass the message unchanged to UnityEngine.Debug at log or error level.
    /// </summary>
    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }
}
