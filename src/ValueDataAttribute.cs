/*
 * Attribute that registers a value data entry under its id and records how it is assigned, plus an
 * optional URL path to pull its data from.
 */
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
        public ValueDataAttribute(int valueDataId, AssignMethodEnum assignMethodEnum ,string assignUrlPath = "") : base(valueDataId)
        {
            this.assignMethod = assignMethodEnum;
            this.assignUrlPath = assignUrlPath;
        }

        /// <summary>
        /// The enum overload casts the id to int and chains to the integer constructor.
        /// </summary>
        public ValueDataAttribute(ValueDataEnum valueDataId, AssignMethodEnum assignMethodEnum, string assignUrlPath = "") : this((int)valueDataId, assignMethodEnum, assignUrlPath)
        {
        }
    }
}
