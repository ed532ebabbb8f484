/*
 * Tags a class for JsonRelatedManager with an int tag and a config path, both forwarded to
 * ConfigFileAttribute.
 */
namespace DistortionMission
{
    /// <summary>
    /// 配置文件manager的特性：tag与配置文件路径
    /// </summary>
    public class JsonRelatedAttribute : ConfigFileAttribute
    {
        public JsonRelatedAttribute(int intTag, string urlPath) : base(intTag, urlPath)
        {
        }
    }
}
