/*
 * Random helpers: a scaled double, an int in a range, a pick from a fixed list or a caller's list,
 * a weighted pick, and a probability test. Each method seeds a new Random from a new Guid's hash,
 * so instances created in quick succession still get different seeds.
 */
using System;
using System.Collections.Generic;
using LorreVia.StringEx;
using UnityEngine.SocialPlatforms;

namespace DistortionMission
{
    /// <summary>
    /// 随机工具类
    /// </summary>
    public static class RandomTools
    {
        /// <summary>
        /// 获取指定范围的随机数
        /// </summary>
        public static double NextDouble(Random ran, double minValue, double maxValue)
        {
            // Maps the [0, 1) draw onto [minValue, maxValue), e.g. min 2, max 5 and a draw of 0.5
            // give 3.5.
            return ran.NextDouble() * (maxValue - minValue) + minValue;
        }

        public static int getRandomInt(int minValue,int maxValue)
        {
            var tmpRandom = new Random(Guid.NewGuid().GetHashCode());
            // maxValue is exclusive, and Next throws ArgumentOutOfRangeException if minValue
            // exceeds maxValue.
            return tmpRandom.Next(minValue, maxValue);
        }
        /// <summary>
        /// 获取一个随机国家名称字符
        /// </summary>
        public static string getRandomCountryName()
        {
            var ran = new Random(Guid.NewGuid().GetHashCode());
            var countryNameList = new List<string>()
            {
                "200001",
                "200002",
                "200003",
                "200004",
                "200005"
            };
            return countryNameList[ran.Next(0, countryNameList.Count)];

        }
        /// <summary>
        /// 根据权重随机获取一个事件id
        /// </summary>
        /// <returns></returns>
        public static string getRandomEventIdByWeight(List<string> realEventNoneWeightList, List<string> realEventWeightList)
        {
            var sum = 0.0;
            //计算权重总和
            for (var i = 0; i < realEventWeightList.Count; i++)
            {
                sum = sum + double.Parse(realEventWeightList[i] + "");
            }
            var ran = new Random(Guid.NewGuid().GetHashCode());
            //获取随机浮点数
            var pseudoRandomNum = NextDouble(ran, 0.0, 1.0);
            // Scaling the draw by the weight sum and subtracting weights in order picks each id in
            // proportion to its weight, e.g. weights 1 and 3 with a draw of 0.5 give 2, then 1,
            // then -2, so the second id is returned.
            var tmpRandomNum = pseudoRandomNum * sum;
            for (var i = 0; i < realEventNoneWeightList.Count; i++)
            {
                tmpRandomNum = tmpRandomNum - double.Parse(realEventWeightList[i] + "");
                if (tmpRandomNum < 0)
                {
                    return realEventNoneWeightList[i];
                }
            }

            // Reached only when no subtraction goes below zero, e.g. every weight is 0; an empty
            // id list throws here.
            return realEventNoneWeightList[realEventNoneWeightList.Count - 1];
        }

        /// <summary>
        /// 根据小数判断概率是否通过
        /// </summary>
        public static bool decideWhetherByProportion(double probability)
        {

            var ran = new Random(Guid.NewGuid().GetHashCode());
            //获取随机浮点数
            var pseudoRandomNum = NextDouble(ran, 0.0, 1.0);
            // A probability of 0 or less never passes and 1 or more always passes, e.g. 0.3 passes
            // about 30% of the time.
            if (pseudoRandomNum < probability)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取一个随机属性值字符
        /// </summary>
        /// <param name="propertyName">字段名称</param>
        /// <param name="randomParameter">随机取值参数</param>
        public static string getRandomPropertyValue(string propertyName, string randomParameter)
        {
            // Only "countryName" is handled; it returns one of "0" to "4", and any other name
            // returns null.
            if (propertyName == "countryName")
            {
                var ran = new Random(Guid.NewGuid().GetHashCode());
                var countryNameList = new List<string>()
                {
                    "0",
                    "1",
                    "2",
                    "3",
                    "4"
                };
                return countryNameList[ran.Next(0, countryNameList.Count)];
            }
            return null;
        }


        /// <summary>
        /// 从列表中随机获取格式化字符
        /// </summary>
        public static string getRandomAdObject(List<string> objectList)
        {
            var ran = new Random(Guid.NewGuid().GetHashCode());
            // An empty list makes Next return 0, so the indexer throws
            // ArgumentOutOfRangeException.
            return objectList[ran.Next(0, objectList.Count)];
        }

    }
}
