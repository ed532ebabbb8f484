using LorreVia.Mgr;

namespace DistortionMission
{
    public class ValueDataAttribute : ManagerAttribute
    {
        /// <summary>
        /// 赋值时拉取数据的url路径
        /// </summary>
        public string assignUrlPath { get; private set; }
        /// <summary>
        /// 赋值方式
        /// </summary>
        public AssignMethodEnum assignMethod { get; private set; }
        /// <summary>
        /// assignMethod and assignUrlPath are exposed read-only for whoever reads the attribute.
        /// </summary>
        public ValueDataAttribute(int intTag, AssignMethodEnum assignMethod ,string assignUrlPath) : base(intTag)
        {
            this.assignMethod = assignMethod;
            this.assignUrlPath = assignUrlPath;
        }
    }
}
