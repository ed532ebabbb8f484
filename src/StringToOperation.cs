/*
 * Interprets text commands against value containers from ValueManager. executeEffect strips spaces
 * and routes each command. A target=expression assignment is evaluated with parentheses first,
 * then + and ` (subtraction) left to right over * and / terms, and the result is stored. Any other
 * command goes to splitEffect, which fills the shared ope1/symbol/ope2 fields;
 * executeEffectWithOutAssign then applies them. It can change a number, add or remove list items,
 * use RandomTools, or run a # call through an IEventEffect. A property is written Container.name,
 * and a name with no dot means StoryInfo.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using LorreVia;
using LorreVia.Mgr;
namespace DistortionMission
{
    
    public static class StringToOperation
    {
        /// <summary>
        /// Operands and operator of the last command split by splitEffect. This static state is
        /// read by executeEffectWithOutAssign, so the two must be called back to back.
        /// </summary>
        private static string ope1 = "";
        private static string ope2 = "";
        private static string symbol = "";
        
        /// <summary>
        /// Runs commands in list order, so later commands see values written by earlier ones.
        /// </summary>
        public static void executeEffectStringList(List<string> effectList)
        {
            for (int i = 0; i < effectList.Count; i++)
            {
                executeEffect(effectList[i]);
            }
        }
        public static void executeEffectStringList(string[] effectList)
        {
            for (int i = 0; i < effectList.Length; i++)
            {
                executeEffect(effectList[i]);
            }
        }

        /// <summary>
        /// Runs one command. Example: ${StoryInfo.x}=(2+3)*4 collapses (2+3) to 5, then evaluates
        /// 5*4 to 20 and stores "20" in x of StoryInfo. GameInfo.gold+5 has no assignment sign, so
        /// it goes through splitEffect and adds 5 to gold.
        /// </summary>
        public static void executeEffect(string effectString)
        {
            BDebug.Log("executeEffect1  " + effectString); 
            // Stack of one-character tokens and collapsed group values.
            Stack<string> subOptArray = new Stack<string>();
            // All spaces are removed, so names and values cannot keep spaces. A command that is
            // empty after this does nothing.
            effectString = effectString.Replace(" ", "");
            if (effectString.Length == 0)
            {
                return;
            }
            //进行赋值操作  ${1012.input}=$article.edit[$decision1.answer] 这里不支持*R/?R等随机符号 （${1011.money}+${1012.cost}」）*${1002.price}
            if (effectString.Contains("=") && !effectString.Contains("#") && !effectString.Contains("=R"))
            {
                // Commands with # or =R are kept out of this branch and handled by splitEffect.
                // The split is at the first =, so the right side may contain more = characters.
                int pos = effectString.IndexOf("=");
                string sourceType = effectString.Substring(0, pos);                               //赋值符号左侧变量  ${1012.input}
                effectString = effectString.Substring(pos + 1);                                    // 赋值符号右侧变量 $article.edit[$decision1.answer] 或者 （${1012.input}+${1023.money}」）*${1002.price}
                //将表达式的括号清除 比如 （${1012.input}+${1023.money}」）*${1002.price} 变成 （1+109」）*2
                for (int i = 0; i < effectString.Length; i++)
                {
                    // On a closing parenthesis, the stack is popped back to the nearest (, which
                    // is discarded. The enclosed text is replaced by its value, so inner groups
                    // collapse first: (2+3)*4 leaves 5, *, 4 on the stack.
                    if (effectString[i].ToString() == ")")
                    {
                        string stackStr = "";
                        string tempStr = "";
                        // If no ( is on the stack, everything pushed so far is taken as the group.
                        while (subOptArray.Count != 0)
                        {
                            tempStr = subOptArray.Pop();
                            if (tempStr == "(")
                            {
                                break;
                            }
                            else
                            {
                                stackStr = tempStr + stackStr;
                            }
                        }
                        subOptArray.Push(getNoneBracket(stackStr));
                    }
                    else
                    {
                        subOptArray.Push(effectString[i].ToString());
                    }
                }
                string targetType = "";
                // Popping reverses the stack, so each token is prepended to rebuild the text in
                // its original order, such as 5*4.
                while (subOptArray.Count != 0)
                {
                    targetType = subOptArray.Pop() + targetType;
                }
                BDebug.Log("executeEffect2   " + targetType);
                // The flattened text is evaluated for the operators outside any parentheses, so
                // 5*4 gives 20.
                string result = getNoneBracket(targetType);
                BDebug.Log("executeEffect3   " + sourceType + "   " + result);

                //$跟随的是表达式向属性赋值
                if (sourceType.Contains("$"))
                {

                    // ${Container.name} is reduced to Container.name before the write. A left side
                    // without $ is used as written. Either way the result is stored as text.
                    sourceType = sourceType.Replace("${", "").Replace("}", "");
                    setNumberPropertyValue(sourceType, result);
                }
                //常量向属性赋值
                else
                {
                    setNumberPropertyValue(sourceType, result);
                }
            }
            //进行运算 只是计算操作 不进行赋值操作  类似于$decision1.answer+1 $article.edit[$decision1.answer]
            else
            {
                BDebug.Log("executeEffect2  " + effectString);
                // Fills ope1/symbol/ope2, which the next call consumes.
                splitEffect(effectString);
                executeEffectWithOutAssign();
                BDebug.Log("execute    " + ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo).getValue("skills").multipleResult.Count.ToString());
            }



        }

        //如果字符串中包含+ - * / 会把这些字符进行拆分 将不包含运算符的字符串传入 不包含会转移为数字字符串
        static string getNoneBracket(string noneBracketString)
        {
            // Evaluates text without parentheses at the additive level. + and ` are applied left
            // to right, and each operand between them is first reduced by getNoneBracketMulDiv, so
            // * and / bind tighter. Characters are pushed one at a time and folded into the
            // running total at each additive operator and at the last character. Example: 2+3*4
            // pushes 2 and +, then at the end gathers 3*4 = 12 and adds it to 2, giving 14.
            Stack<string> subOptArray = new Stack<string>();
            int length = noneBracketString.Length;
            // Empty input is returned as is, so an empty right side stores an empty string.
            if (length == 0)
            {
                return noneBracketString;
            }
            else if(!noneBracketString.Contains("+") && !noneBracketString.Contains("`") && !noneBracketString.Contains("*") && !noneBracketString.Contains("/"))
            {
                 // With no operator, the text is a single operand: a literal or a ${...}
                 // reference.
                 return getRightVarValueStr(noneBracketString);
            }
            else
            {
                for (int i = 0; i < length; i++)
                {
                    //如果是+条件
                    if (noneBracketString[i].ToString() == "+" || noneBracketString[i].ToString() == "`")
                    {
                        // At + or `, the stack is popped back to the previous additive operator,
                        // gathering the characters since then into one multiplicative term.
                        // Multi-digit numbers are rebuilt this way, so 12+3 gathers 1 and 2 into
                        // 12.
                        string noneBracketMulDiv = "";
                        string tempStr = "";
                        while (subOptArray.Count != 0)
                        {
                            tempStr = subOptArray.Pop();
                            //如果是contains +
                            if (tempStr == "+")
                            {
                                // A previous + means the value under it is the running total.
                                // Total plus term is pushed, then the new operator. Values are
                                // computed as float and kept as text.
                                string value = (float.Parse(subOptArray.Pop()) + float.Parse(getNoneBracketMulDiv(noneBracketMulDiv))).ToString();
                                subOptArray.Push(value);
                                subOptArray.Push(noneBracketString[i].ToString());
                                break;
                            }
                            else if (tempStr == "`")
                            {
                                // A previous ` subtracts the term from the running total.
                                string value = (float.Parse(subOptArray.Pop()) - float.Parse(getNoneBracketMulDiv(noneBracketMulDiv))).ToString();
                                subOptArray.Push(value);
                                subOptArray.Push(noneBracketString[i].ToString());
                                break;
                            }
                            else if (subOptArray.Count == 0)
                            {
                                // Reaching the bottom of the stack means this is the first term,
                                // which becomes the starting total.
                                noneBracketMulDiv = tempStr + noneBracketMulDiv;
                                subOptArray.Push(getNoneBracketMulDiv(noneBracketMulDiv));
                                subOptArray.Push(noneBracketString[i].ToString());
                                break;
                            }
                            else
                            {
                                noneBracketMulDiv = tempStr + noneBracketMulDiv;
                            }
                        }
                        continue;
                    }
                    else if (i == length - 1)
                    {
                        string noneBracketMulDiv = "";
                        string tempStr = "";
                        // The last character closes the final term, which is folded in the same
                        // way. The one remaining value is returned.
                        subOptArray.Push(noneBracketString[i].ToString());
                        while (subOptArray.Count != 0)
                        {
                            tempStr = subOptArray.Pop();
                            if (tempStr == "+")
                            {
                                string value = (float.Parse(subOptArray.Pop()) + float.Parse(getNoneBracketMulDiv(noneBracketMulDiv))).ToString();
                                subOptArray.Push(value);
                                break;
                            }
                            else if (tempStr == "`")
                            {
                                string value = (float.Parse(subOptArray.Pop()) - float.Parse(getNoneBracketMulDiv(noneBracketMulDiv))).ToString();
                                subOptArray.Push(value);
                                break;
                            }
                            else if (subOptArray.Count == 0)
                            {
                                noneBracketMulDiv = tempStr + noneBracketMulDiv;
                                subOptArray.Push(getNoneBracketMulDiv(noneBracketMulDiv));
                                break;
                            }
                            else
                            {
                                noneBracketMulDiv = tempStr + noneBracketMulDiv;
                            }
                        }
                        return subOptArray.Pop();
                    }
                    else
                    {
                        subOptArray.Push(noneBracketString[i].ToString());
                    }
                }
                // Reached only when the last character is + or `, since the last-index branch
                // otherwise returns. The whole text is then resolved as one operand.
                return getRightVarValueStr(noneBracketString);
            }
        }

        /// <summary>
        /// Evaluates one multiplicative term using the same stack scheme: * and / are applied left
        /// to right, and each operand is resolved by getRightVarValueStr, so it may be a number or
        /// a ${...} reference. Example: 6/3*5 gives 2 when the * is reached, then 10 at the end.
        /// Dividing by zero yields an infinite or NaN float rather than throwing.
        /// </summary>
        static string getNoneBracketMulDiv(string atomCalculation)
        {
            //任何不包含+ * / -的字符串 直接返回 因为是最小计算原子 如果有又当前挡的运算符分割开
            if (!atomCalculation.Contains("+") && !atomCalculation.Contains("`") && !atomCalculation.Contains("*") && !atomCalculation.Contains("/"))
            {
                // A term with no operator is a single operand.
                return getRightVarValueStr(atomCalculation);
            }
            else
            {
                Stack<string> subOptArray = new Stack<string>();
                int length = atomCalculation.Length;

                for (int i = 0; i < length; i++)
                {

                    //如果是*或/号
                    if (atomCalculation[i].ToString() == "*" || atomCalculation[i].ToString() == "/")
                    {
                        string TempTargetMulDiv = "";
                        string tempStr = "";
                        while (subOptArray.Count != 0)
                        {
                            tempStr = subOptArray.Pop();
                            if (tempStr == "*")
                            {
                                // A pending * or / is applied to the value below it and the
                                // operand gathered since, then the new operator is pushed.
                                string value = (float.Parse(subOptArray.Pop()) * float.Parse(getRightVarValueStr(TempTargetMulDiv))).ToString();
                                subOptArray.Push(value);
                                subOptArray.Push(atomCalculation[i].ToString());
                                break;
                            }
                            else if (tempStr == "/")
                            {
                                string value = (float.Parse(subOptArray.Pop()) / float.Parse(getRightVarValueStr(TempTargetMulDiv))).ToString();
                                subOptArray.Push(value);
                                subOptArray.Push(atomCalculation[i].ToString());
                                break;
                            }
                            else if (subOptArray.Count == 0)
                            {
                                // The first operand of the term becomes the starting value.
                                TempTargetMulDiv = tempStr + TempTargetMulDiv;
                                subOptArray.Push(getRightVarValueStr(TempTargetMulDiv));
                                subOptArray.Push(atomCalculation[i].ToString());
                                break;
                            }
                            else
                            {
                                TempTargetMulDiv = tempStr + TempTargetMulDiv;
                            }
                        }
                        continue;
                    }
                    else if (i == length - 1)
                    {
                        string normalStr = "";
                        string tempStr = "";
                        subOptArray.Push(atomCalculation[i].ToString());
                        while (subOptArray.Count != 0)
                        {
                            tempStr = subOptArray.Pop();
                            if (tempStr == "*")
                            {
                                // At the last character, the pending operator is applied to the
                                // final operand.
                                string value = (float.Parse(subOptArray.Pop()) * float.Parse(getRightVarValueStr(normalStr))).ToString();
                                subOptArray.Push(value);
                                break;
                            }
                            else if (tempStr == "/")
                            {
                                string value = (float.Parse(subOptArray.Pop()) / float.Parse(getRightVarValueStr(normalStr))).ToString();
                                subOptArray.Push(value);
                                break;
                            }
                            else if (subOptArray.Count == 0)
                            {
                                normalStr = tempStr + normalStr;
                                subOptArray.Push(getRightVarValueStr(normalStr));
                                break;
                            }
                            else
                            {
                                normalStr = tempStr + normalStr;
                            }
                        }
                        return subOptArray.Pop();
                    }
                    else
                    {
                        subOptArray.Push(atomCalculation[i].ToString());
                    }
                }
                // Reached only when the term ends with * or /. The whole text is then resolved as
                // one operand.
                return getRightVarValueStr(atomCalculation);
            }
        }



        //用于进行操作数的拆分，包含到了指令   operand1 symbol operand2
        static void splitEffect(string effect)
        {
            // Empty input returns before the reset, leaving the previous ope1/ope2/symbol in
            // place.
            if (effect == "")
            {
                return;
            }
            // Reset, so a command with no recognised operator leaves all three empty and
            // executeEffectWithOutAssign does nothing.
            ope1 = "";
            ope2 = "";
            symbol = "";
            BDebug.Log("splitEffect1   " + effect);
            // Operators are tried in a fixed order, and the first one present wins, splitting at
            // its first occurrence. The two-character random forms come before their one-character
            // forms, so +R is not read as +. # is tried last, so a call whose arguments contain an
            // earlier operator character is split at that operator instead. Example:
            // GameInfo.gold+5 gives ope1 GameInfo.gold, symbol +, ope2 5.
            if (effect.Contains("+R"))
            {
                int containsIndex = effect.IndexOf("+R");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 2);
                symbol = "+R";
            }
            else if (effect.Contains("-R"))
            {
                int containsIndex = effect.IndexOf("-R");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 2);
                symbol = "-R";
            }
            else if (effect.Contains("?R"))
            {
                int containsIndex = effect.IndexOf("?R");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 2);
                symbol = "?R";
            }
            else if (effect.Contains("~R"))
            {
                int containsIndex = effect.IndexOf("~R");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 2);
                symbol = "~R";
            }
            else if (effect.Contains("=R"))
            {
                int containsIndex = effect.IndexOf("=R");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 2);
                symbol = "=R";
            }
            else if (effect.Contains("+"))
            {
                int containsIndex = effect.IndexOf("+");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 1);
                symbol = "+";
            }
            else if (effect.Contains("`"))
            {
                int containsIndex = effect.IndexOf("`");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 1);
                symbol = "`";
                BDebug.Log("splitEffect   " + ope1 + "  " + ope2 + "  " + symbol);
            }
            else if (effect.Contains("*"))
            {
                int containsIndex = effect.IndexOf("*");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 1);
                symbol = "*";
            }
            else if (effect.Contains("/"))
            {
                int containsIndex = effect.IndexOf("/");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 1);
                symbol = "/";
            }
            else if (effect.Contains("?"))
            {
                int containsIndex = effect.IndexOf("?");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 1);
                symbol = "?";
            }
            else if (effect.Contains("~"))
            {
                int containsIndex = effect.IndexOf("~");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 1);
                symbol = "~";
            }
            else if (effect.Contains("="))
            {
                int containsIndex = effect.IndexOf("=");
                ope1 = effect.Substring(0, containsIndex);
                ope2 = effect.Substring(containsIndex + 1);
                symbol = "=";
            }
            else if (effect.Contains("#"))
            {
                // ope1 is the text between # and the first (, and ope2 is the text inside the
                // first ( and the first ). #RegPostAtk(c,e,d,1) gives RegPostAtk and c,e,d,1. A
                // missing parenthesis makes a Substring length negative, and Substring throws.
                int containsIndex = effect.IndexOf("#");
                int leftBracketIndex = effect.IndexOf("(");
                int rightBracketIndex = effect.IndexOf(")");
                ope1 = effect.Substring(containsIndex + 1, leftBracketIndex - containsIndex - 1);
                ope2 = effect.Substring(leftBracketIndex + 1, rightBracketIndex - leftBracketIndex - 1);
                symbol = "#";
            }

        }

        /// <summary>
        /// Applies the command left by splitEffect. ope2 is resolved first, so it may be a literal
        /// or a ${...} reference. ope1 is used as a property path as written. Arithmetic reads ope1
        /// as a double, combines it with ope2 and writes the text back: with StoryInfo gold at 10,
        /// gold`3 stores 7.
        /// </summary>
        public static void executeEffectWithOutAssign()
        {
            // Nothing was split, as after an unrecognised command.
            if (ope1 == "" && ope2 == "" && symbol == "")
            {
                return;
            }

            ope2 = getRightVarValueStr(ope2);
            switch (symbol)
            {
                case "+R":
                    // Random forms take their operand from
                    // RandomTools.getRandomPropertyValue(ope1, ope2). For +R and -R that value
                    // must parse as a number.
                    setNumberPropertyValue(ope1,(getNumberPropertyValue(ope1) + Double.Parse(RandomTools.getRandomPropertyValue(ope1, ope2))).ToString());
                    break;
                case "-R":
                    setNumberPropertyValue(ope1, (getNumberPropertyValue(ope1) - Double.Parse(RandomTools.getRandomPropertyValue(ope1, ope2))).ToString());
                    break;
                case "?R":
                    // ?R and ~R add or remove the returned text as list items, and =R stores it
                    // unchanged.
                    addListProperty(ope1, RandomTools.getRandomPropertyValue(ope1, ope2));
                    break;
                case "~R":
                    removeListProperty(ope1, RandomTools.getRandomPropertyValue(ope1, ope2));
                    break;
                case "=R":
                    setNumberPropertyValue(ope1, RandomTools.getRandomPropertyValue(ope1, ope2));
                    break;
                case "+":
                    setNumberPropertyValue(ope1, (getNumberPropertyValue(ope1) + Double.Parse(ope2)).ToString());
                    break;
                case "`":
                    setNumberPropertyValue(ope1, (getNumberPropertyValue(ope1) - Double.Parse(ope2)).ToString());
                    BDebug.Log("executeEffectWithOutAssign   " + ope1 + "  " + getNumberPropertyValue(ope1).ToString()+ "  " + Double.Parse(ope2).ToString());
                    break;
                case "*":
                    setNumberPropertyValue(ope1, (getNumberPropertyValue(ope1) * Double.Parse(ope2)).ToString());
                    break;
                case "/":
                    setNumberPropertyValue(ope1, (getNumberPropertyValue(ope1) / Double.Parse(ope2)).ToString());
                    break;
                case "=":
                    // = stores ope2 without arithmetic. executeEffect routes = here only when the
                    // command also contains # or =R.
                    setNumberPropertyValue(ope1, ope2);
                    break;
                case "?":
                    // ? appends and ~ removes the comma-separated items of ope2 in a list
                    // property.
                    addListProperty(ope1, ope2);
                    break;
                case "~":
                    removeListProperty(ope1, ope2);
                    break;
                case "#":
                    // # runs a registered event effect with the parsed name and arguments.
                    executeEffectFunction(ope1, ope2);
                    break;
                default:
                    break;
            }
        }
        //检查属性是否存在
        static bool ContainProperty(object instance, string propertyName)
        {
            // True only for a non-null instance, a non-empty name, and a public property of that
            // exact name on the instance's runtime type, found by reflection.
            return
                instance != null
                &&
                !string.IsNullOrEmpty(propertyName)
                &&
                instance.GetType().GetProperty(propertyName) != null;
        }
        static void addListProperty(string propertyName,string ope2)
        {
            // Brackets are removed and the rest is split on commas, so [a,b] adds a and b. Items
            // are appended even if already present.
            List<string> targetValue = new List<string>(ope2.Replace("[", "").Replace("]", "").Split(','));
            string actualPropertyName = propertyName;
            IValueData valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            // Name routing shared by the property helpers: text before the first dot picks the
            // container by name, and the rest is the property. GameInfo.skills targets skills in
            // GameInfo; a name with no dot targets StoryInfo.
            if (propertyName.Contains("."))
            {
                int lastIndex = propertyName.IndexOf(".");
                string dataEnum = propertyName.Substring(0, lastIndex);
                actualPropertyName = propertyName.Substring(lastIndex + 1);
                valueData = ValueManager.Inst.getValueDataField(dataEnum);
            }
            BDebug.Log("addListProperty   " + actualPropertyName);
            // The container's list is changed and passed back through setValue. The property must
            // return a non-null multipleResult, or AddRange throws.
            List<string> multipleResult = valueData.getValue(actualPropertyName).multipleResult;
            multipleResult.AddRange(targetValue);
            valueData.setValue(actualPropertyName, multipleResult);
        }


        static void removeListProperty(string propertyName, string ope2)
        {
            BDebug.Log("removeListProperty1  " + propertyName+ "   " + ope2);
            BDebug.Log("removeListProperty2  " + ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo).getValue("skills").multipleResult.Count.ToString());
            // Same bracket and comma parsing as addListProperty.
            List<string> targetValue = new List<string>(ope2.Replace("[", "").Replace("]", "").Split(','));
            string actualPropertyName = propertyName;
            IValueData valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            if (propertyName.Contains("."))
            {
                int lastIndex = propertyName.IndexOf(".");
                string dataEnum = propertyName.Substring(0, lastIndex);
                actualPropertyName = propertyName.Substring(lastIndex + 1);
                valueData = ValueManager.Inst.getValueDataField(dataEnum);
            }
            BDebug.Log("removeListProperty5  " + ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo).getValue("skills").multipleResult.Count.ToString());
            List <string> multipleResult = valueData.getValue(actualPropertyName).multipleResult;
            for (int i = 0; i < targetValue.Count; i++)
            {
                // List.Remove drops only the first match per item and ignores items not present:
                // removing a from [a,b,a] leaves [b,a].
                multipleResult.Remove(targetValue[i]);
            }
            BDebug.Log("removeListProperty3  " + valueData + "   " + actualPropertyName);
            BDebug.Log("removeListProperty4  " + ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo).getValue("skills").multipleResult.Count.ToString());
            valueData.setValue(actualPropertyName, multipleResult);
        }

        //通过前缀来判断是本地变量 还是属性
        //以$开头代表的后面是表达式 该表达式的值来自于本地变量 以常量$decision1.answer+1或者$article.edit[0]
        //没有$代表是常量 如3、4等数字 或者 23.243等任意数字或者，。等标点符号
        static string getRightVarValueStr(string ope2)
        {
            //$article.edit[$decision1.answer]以$开般
            if (ope2.Contains("${"))
            {
                // Any text containing ${ has every ${ and } removed, and the rest is read as one
                // property path. Its singleResult is returned, which may be null. Example:
                // ${GameInfo.gold} reads gold from GameInfo.
                string str = ope2.Replace("}","").Replace("${","");
                string actualPropertyName = str;
                IValueData valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
                if (str.Contains("."))
                {
                    int lastIndex = str.IndexOf(".");
                    string dataEnum =str.Substring(0, lastIndex);
                    actualPropertyName = str.Substring(lastIndex + 1);
                    valueData = ValueManager.Inst.getValueDataField(dataEnum);
                }
               return valueData.getValue(actualPropertyName).singleResult;
            }
            //23.43和，等其它常量
            else
            {
                // Other text is returned as a literal, numeric or not.
                return ope2;
            }
        }




        //给一个属性赋值
        public static void setNumberPropertyValue(string propertyName, string newValue)
        {
            // No numeric check is made, so any text, including an empty string, is stored.
            string actualPropertyName = propertyName;
            IValueData valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            if (propertyName.Contains("."))
            {
                int lastIndex = propertyName.IndexOf(".");
                string dataEnum = propertyName.Substring(0, lastIndex);
                actualPropertyName = propertyName.Substring(lastIndex + 1);
                valueData = ValueManager.Inst.getValueDataField(dataEnum);
            }
            valueData.setValue(actualPropertyName, newValue);
        }
        //取出一个属性的值
        public static double getNumberPropertyValue(string propertyName)
        {
            string actualPropertyName = propertyName;
            IValueData valueData = ValueManager.Inst.getValueDataField(ValueDataEnum.StoryInfo);
            if (propertyName.Contains("."))
            {
                int lastIndex = propertyName.IndexOf(".");
                string dataEnum = propertyName.Substring(0, lastIndex);
                actualPropertyName = propertyName.Substring(lastIndex + 1);
                valueData = ValueManager.Inst.getValueDataField(dataEnum);
            }
            BDebug.Log("getNumberPropertyValue1   " + valueData + "  " + actualPropertyName);
            BDebug.Log("getNumberPropertyValue2   " + valueData.getValue(actualPropertyName).singleResult);
            // Double.Parse throws on a null or non-numeric singleResult, so arithmetic commands
            // need the property to hold a number.
            return Double.Parse(valueData.getValue(actualPropertyName).singleResult);
        }

        public static string getStringPropertyValue(string propertyName)
        {
            //属性名称中必须包含.，比如勇者属性单位@playerPlay.@playerBasic等
            int lastIndex = propertyName.IndexOf(".");
            // A dot is required: without one, IndexOf gives -1 and Substring throws. Unlike the
            // other helpers, the prefix is parsed as a ValueDataEnum member name,
            // case-sensitively, and an unknown name throws.
            string actualValueData = propertyName.Substring(0, lastIndex);
            string actualPropertyName = propertyName.Substring(lastIndex + 1);
            ValueDataEnum dataEnum = (ValueDataEnum)Enum.Parse(typeof(ValueDataEnum), actualValueData);
            return ValueManager.Inst.getValueDataField(dataEnum).getValue(actualPropertyName).singleResult;
        }
        //执行内部事件指令 如果括号中带有@说明该函数既有输出指令 也有输入指令
        public static void executeEffectFunction(string ope1, string ope2)
        {
            // ope1 must be an EventEffectEnum member name. Its integer value selects the effect
            // from EventManager.
            EventEffectEnum eventEffectEnum = (EventEffectEnum)Enum.Parse(typeof(EventEffectEnum), ope1);
            IEventEffect iEventEffect = EventManager.Inst.getEffect((int)eventEffectEnum);
            BDebug.Log("executeEffectFunction   " + ope2);
            if (ope2.Contains("@"))
            {
                BDebug.Log("executeEffectFunction2   " + ope2);
                // Text before the first @ becomes the output arguments, and the text after it the
                // input arguments, each split on commas. Further @ sections are ignored. Example:
                // x@a,b gives outputs [x] and inputs [a,b].
                string[] valueStrings = ope2.Split("@".ToCharArray());
                List<string> outputArgs = new List<string>(valueStrings[0].Split(','));
                List<string> inputArgs = new List<string>(valueStrings[1].Split(','));
                iEventEffect.executeEffect(outputArgs, inputArgs);
            }
            else
            {
                BDebug.Log("executeEffectFunction3   " + ope2);
                // Without @, every comma-separated item is an input and the output list is empty.
                List<string> outputArgs = new List<string>();
                List<string> inputArgs = new List<string>(ope2.Split(','));
                iEventEffect.executeEffect(outputArgs, inputArgs);
            }
        }

    }
}
