/*
 * Attribute that pairs an integer manager tag with the URL path used to pull a class's API data.
 */
using LorreVia.Mgr;
using LorreVia.UFlux;

namespace DistortionMission
{
    public class ApiAttribute : ManagerAttribute
    {
        /// <summary>
        /// Api数据拉取的链接
        /// </summary>
        public string UrlPath { get; private set; }

        public ApiAttribute(int intTag ,string urlPath):base(intTag)
        {
            this.UrlPath = urlPath;
        }
    }
}
