using System.Collections.Generic;
using LorreVia;
using LorreVia.Mgr;

namespace DistortionMission
{
    /// <summary>
    /// 数据属性类型字符串
    /// </summary>
    public class ValueDataResult
    {
        /// <summary>
        /// 值表达式返回单一对象如"${1012.input} =  $decision1.answer
        /// </summary>
        public string singleResult;
        /// <summary>
        /// 值表达式返回多个对象如$decision1.answer@1|2|3,存储为1,2,3  注意@只能传多个值"$decision1.answer" 无法@
        /// </summary>
        public List<string> multipleResult;
        /// <summary>
        /// 表达式的类型 纯字符的string 还是数字字符串 如果是多个值则默认为纯字符串 因为返回后需要split("@")【ValueDataResult】的类型与其父类有关系
        /// </summary>
        public ValueDataResultTypeEnum resultType;

        public ValueDataResult(string singleResult = null, List<string> multipleResult = null, ValueDataResultTypeEnum resultType = ValueDataResultTypeEnum.numberString)
        {
            this.singleResult = singleResult;
            this.multipleResult = multipleResult;
            this.resultType = resultType;
        }
    }
}
