/*
 * Evaluates condition strings to a bool. Spaces are stripped, the text is split on || and each
 * part on &&; a part passes when all its comparisons do. Each comparison resolves ${...} operands
 * from value data and compares numerically when both sides parse as numbers, else as strings.
 */
using System.Globalization;

namespace DistortionMission
{
    /// <summary>
    /// 条件字符串求值：如 ${CleStrPro}>=100&&${GameInfo.role}==0，|| 优先级低于 &&，空字符串为真
    /// </summary>
    public static class StringToLogic
    {
        /// <summary>
        /// Order matters: two-character operators are tried first, so "&gt;=" is not split as
        /// "&gt;" with a right side starting with "=".
        /// </summary>
        private static readonly string[] compareSymbols = { ">=", "<=", "==", "!=", ">", "<" };

        public static bool getConResult(string condition)
        {
            condition = (condition ?? "").Replace(" ", "");
            if (condition.Length == 0)
            {
                return true;
            }
            foreach (var orPart in condition.Split("||"))
            {
                bool result = true;
                foreach (var andPart in orPart.Split("&&"))
                {
                    // && short-circuits, so comparisons after the first false one in a part are
                    // not evaluated.
                    result = result && compare(andPart);
                }
                if (result)
                {
                    // The first passing || part wins. Example: "${a}>3||${b}==x" with a = "5"
                    // returns true without reading b.
                    return true;
                }
            }
            return false;
        }

        private static bool compare(string expression)
        {
            foreach (var symbol in compareSymbols)
            {
                int pos = expression.IndexOf(symbol);
                if (pos < 0)
                {
                    continue;
                }
                string left = getValue(expression.Substring(0, pos));
                string right = getValue(expression.Substring(pos + symbol.Length));
                // & instead of && makes both parses run, so l and r are both assigned before use.
                bool isNumber = double.TryParse(left, NumberStyles.Float, CultureInfo.InvariantCulture, out var l) & double.TryParse(right, NumberStyles.Float, CultureInfo.InvariantCulture, out var r);
                switch (symbol)
                {
                    case "==": return isNumber ? l == r : left == right;
                    case "!=": return isNumber ? l != r : left != right;
                    // Ordering operators are false unless both sides are numeric.
                    case ">=": return isNumber && l >= r;
                    case "<=": return isNumber && l <= r;
                    case ">": return isNumber && l > r;
                    default: return isNumber && l < r;
                }
            }
            // With no operator, the operand itself must resolve to the string "true".
            return getValue(expression) == "true";
        }

        /// <summary>
        /// ${属性}取剧情信息的值，${GameInfo.属性}取该value数据的值，其余为常量
        /// </summary>
        private static string getValue(string operand)
        {
            if (!operand.StartsWith("${"))
            {
                return operand;
            }
            // Example: "${GameInfo.role}" becomes "GameInfo.role" and is looked up as "role" in
            // the GameInfo data; without a dot the name is read from story info. An unknown prefix
            // makes Enum.Parse throw.
            string name = operand.Replace("${", "").Replace("}", "");
            IValueData valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            if (name.Contains("."))
            {
                valueData = ValueManager.Inst.getValueDataField(name.Substring(0, name.IndexOf(".")));
                name = name.Substring(name.IndexOf(".") + 1);
            }
            return valueData.getValue(name).singleResult;
        }
    }

    /// <summary>
    /// 剧情常量
    /// </summary>
    public static class StoryInfoConst
    {
        /// <summary>
        /// 剧情序号到剧情名（StoryNameEnum）
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<int, string> StoryIndexNameMapping = new System.Collections.Generic.Dictionary<int, string>()
        {
            { (int)StoryNameEnum.SpringHospital, StoryNameEnum.SpringHospital.ToString() },
            { (int)StoryNameEnum.WaterManor, StoryNameEnum.WaterManor.ToString() },
            { (int)StoryNameEnum.CanyonBike, StoryNameEnum.CanyonBike.ToString() },
        };
    }
}
