/*
 * Manager attribute that passes its integer tag to the base and keeps a privately set URL path.
 */
using LorreVia.Mgr;

namespace DistortionMission
{

    public class ConfigFileAttribute : ManagerAttribute
    {
        public string UrlPath { get; private set; }

        public ConfigFileAttribute(int intTag, string urlPath) : base(intTag)
        {
            this.UrlPath = urlPath;
        }
    }

}
