/*
 * Evaluates an arithmetic expression string with two stacks and returns the result as a string.
 * Execute first rewrites the text: it drops spaces, puts a 0 before a leading or bracketed sign
 * and appends the # sentinel. SplitExpress then cuts the text into typed tokens, and the main loop
 * pushes operands onto one array and operators onto another. The two priority tables filled by
 * InitOperateSymbol decide when an operator is popped and applied. Binary operators go to
 * CalculateResult and named functions to CalcTriangleFunction, while names that are not numbers
 * take their value from the optional Hashtable or become 0.
 */
using System;

namespace ZENTANOR.DotNetDll
{
    public class CalculateExpress
    {
        /// <summary>
        /// One token from SplitExpress: its text and whether it is a number, a name, or an operator
        /// or function.
        /// </summary>
        private struct ExpressTypeInfo
        {
            public ExpressTypes ExpressType;
            public string Express;
            public override string ToString()
            {
                return "ExpressType：" + this.ExpressType.ToString() + ", Express：" + this.Express;
            }
        }

        /// <summary>
        /// Pairs an operator or function name with a priority; the tables below are filled from
        /// index 1 and slot 0 stays empty.
        /// </summary>
        private struct OperateLevelInfo
        {
            public string Operater;
            public int Level;
        }

        /// <summary>
        /// One slot of the operand stack in Execute. ExpressVar first holds the token text, then
        /// the hashtable value or 0 for names; ExpressValue is the string that arithmetic reads and
        /// overwrites with each intermediate result.
        /// </summary>
        private struct CalculateInfo
        {
            public CalculateExpress.ExpressTypes ExpressType;
            public string ExpressVar;
            public string ExpressValue;
        }

        /// <summary>
        /// Priority of an operator while it sits on the stack, compared in Execute with the m_Gop
        /// level of the incoming token. For + and - the stacked 3 beats the incoming 2, so equal
        /// operators pop first and evaluate left to right; for ^ the stacked 6 is below the
        /// incoming 7, so a^b^c groups from the right.
        /// </summary>
        private OperateLevelInfo[] m_Fop = new OperateLevelInfo[22];
        /// <summary>
        /// Priority of an incoming token. ( enters at 10 so it is always pushed, but sits at 0 so
        /// only ) (incoming 0, equal) removes it; # is 0 in both tables, so it pops every operator
        /// ranked above 0 and then stops.
        /// </summary>
        private OperateLevelInfo[] m_Gop = new OperateLevelInfo[22];
        /// <summary>
        /// Single characters that end a token; anything else is appended to the current name or
        /// number. 'i' is not listed, so it never splits tokens.
        /// </summary>
        private string m_OperateSymbol = "~~+-*/^=()#";
        private ExpressTypeInfo[] m_ExpressArray = new ExpressTypeInfo[2000];
        public CalculateExpress()
        {
            InitOperateSymbol();
        }

        /// <summary>
        /// 初始化表达式操作优先等级
        /// </summary>
        private void InitOperateSymbol()
        {
            // Both lookups start at index 1, so slot 0 is never read; any symbol not listed,
            // including the null bottom of the operator stack, gets level 0.
            m_Fop[1].Operater = "=";
            m_Fop[1].Level = 1;
            m_Fop[2].Operater = "+";
            m_Fop[2].Level = 3;
            m_Fop[3].Operater = "*";
            m_Fop[3].Level = 5;
            m_Fop[4].Operater = "^";
            m_Fop[4].Level = 6;
            m_Fop[5].Operater = "(";
            m_Fop[5].Level = 0;
            m_Fop[6].Operater = ")";
            m_Fop[6].Level = 9;
            m_Fop[7].Operater = "i";
            m_Fop[7].Level = 7;
            m_Fop[8].Operater = "#";
            m_Fop[8].Level = 0;
            m_Fop[9].Operater = "-";
            m_Fop[9].Level = 3;
            m_Fop[10].Operater = "/";
            m_Fop[10].Level = 5;
            m_Fop[11].Operater = "SIN";
            m_Fop[11].Level = 7;
            m_Fop[12].Operater = "COS";
            m_Fop[12].Level = 7;
            m_Fop[13].Operater = "TAN";
            m_Fop[13].Level = 7;
            m_Fop[14].Operater = "CTG";
            m_Fop[14].Level = 7;
            m_Fop[15].Operater = "ASIN";
            m_Fop[15].Level = 7;
            m_Fop[16].Operater = "ACOS";
            m_Fop[16].Level = 7;
            m_Fop[17].Operater = "ATAN";
            m_Fop[17].Level = 7;
            m_Fop[18].Operater = "ACTG";
            m_Fop[18].Level = 7;
            m_Fop[19].Operater = "SQR";
            m_Fop[19].Level = 7;
            m_Fop[20].Operater = "SQRT";
            m_Fop[20].Level = 7;
            m_Fop[21].Operater = "ABS";
            m_Fop[21].Level = 7;
            m_Gop[1].Operater = "=";
            m_Gop[1].Level = 1;
            m_Gop[2].Operater = "+";
            m_Gop[2].Level = 2;
            m_Gop[3].Operater = "*";
            m_Gop[3].Level = 4;
            m_Gop[4].Operater = "^";
            m_Gop[4].Level = 7;
            m_Gop[5].Operater = "(";
            m_Gop[5].Level = 10;
            m_Gop[6].Operater = ")";
            m_Gop[6].Level = 0;
            m_Gop[7].Operater = "i";
            m_Gop[7].Level = 8;
            m_Gop[8].Operater = "#";
            m_Gop[8].Level = 0;
            m_Gop[9].Operater = "-";
            m_Gop[9].Level = 2;
            m_Gop[10].Operater = "/";
            m_Gop[10].Level = 4;
            m_Gop[11].Operater = "SIN";
            m_Gop[11].Level = 9;
            m_Gop[12].Operater = "COS";
            m_Gop[12].Level = 9;
            m_Gop[13].Operater = "TAN";
            m_Gop[13].Level = 9;
            m_Gop[14].Operater = "CTG";
            m_Gop[14].Level = 9;
            m_Gop[15].Operater = "ASIN";
            m_Gop[15].Level = 9;
            m_Gop[16].Operater = "ACOS";
            m_Gop[16].Level = 9;
            m_Gop[17].Operater = "ATAN";
            m_Gop[17].Level = 9;
            m_Gop[18].Operater = "ACTG";
            m_Gop[18].Level = 9;
            m_Gop[19].Operater = "SQR";
            m_Gop[19].Level = 9;
            m_Gop[20].Operater = "SQRT";
            m_Gop[20].Level = 9;
            m_Gop[21].Operater = "ABS";
            m_Gop[21].Level = 9;
        }


        /// <summary>
        /// 判断是否为数值类型
        /// </summary>
        /// <param name="strVariable">数值</param>
        /// <returns>true: 是 false: 不是</returns>
        private bool IsNumber(string strVariable)
        {
            double d;
            // Parsing uses the current culture and the default float style, so exponent forms such
            // as 1E5 also count as numbers.
            if (double.TryParse(strVariable, out d))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 获取运算符的运算优先级
        /// </summary>
        /// <param name="strOpSymbol">运算符</param>
        /// <returns>优先级</returns>
        private int GetFopNum(string strOpSymbol)
        {
            int intNum = 0;
            // Linear search from index 1; the first match wins and an unknown symbol falls through
            // to 0.
            for (int intI = 1; intI < m_Fop.Length; intI++)
            {
                if (m_Fop[intI].Operater == strOpSymbol)
                {
                    intNum = m_Fop[intI].Level;
                    break;
                }
            }
            return intNum;
        }

        /// <summary>
        /// Same lookup as GetFopNum, but over the incoming-token levels in m_Gop.
        /// </summary>
        private int GetGopNum(string strOpSymbol)
        {
            int intNum = 0;
            for (int intI = 1; intI < this.m_Gop.Length; intI++)
            {
                if (this.m_Gop[intI].Operater == strOpSymbol)
                {
                    intNum = this.m_Gop[intI].Level;
                    break;
                }
            }
            return intNum;
        }

        /// <summary>
        /// 十进制小数向整形数转型属于四舍五入
        /// </summary>
        /// <param name="dValue">要处理的十进制数</param>
        /// <returns>四舍五入后的值</returns>
        private decimal DecimalToInt(decimal dValue)
        {
            string strValue;
            int intIndex;
            double dOutValue = 0;
            double dTempInt = 0;
            double dTempDecimal = 0;
            strValue = Convert.ToString(dValue);//将要处理的数据转化为字符串
            intIndex = strValue.IndexOf(".");//取小数点的位置
            if (intIndex > 0)//发现小数点
            {
                dTempDecimal = Convert.ToDouble(strValue.Substring(intIndex + 1, 1));//取出小数点后的第一位小数
                dTempInt = Convert.ToDouble(strValue.Substring(0, intIndex));//取出小数点前面有效数字
                // Only the first digit after the point decides, rounding half away from zero: 2.5
                // gives 2 + 1 = 3, -2.5 gives -2 - 1 = -3, and 2.49 gives 2.
                if (dTempDecimal >= 5)//处理四舍五入
                {
                    if (dValue >= 0)
                    {
                        dOutValue = dTempInt + 1;
                    }
                    else
                    {
                        dOutValue = dTempInt - 1;
                    }
                }
                else
                {
                    dOutValue = dTempInt;
                }
            }
            else
            { dOutValue = Convert.ToDouble(dValue); }
            return Convert.ToDecimal(dOutValue);
        }

        /// <summary>
        /// 获取表达式项类型
        /// </summary>
        /// <param name="express">待验证的项</param>
        /// <returns>ExpressTypeS 表达式类型数据</returns>
        private ExpressTypes GetExpressType(string express)
        {
            ExpressTypes et = ExpressTypes.Charset;
            System.Collections.Generic.List<string> Ofuns = new System.Collections.Generic.List<string>()
                { "ASIN", "ACOS", "ATAN", "ACTG", "SIN", "COS", "TAN", "CTG", "SQRT", "SQR", "ABS" };
            // Function names must match exactly in upper case; Execute uppercases the whole
            // expression first, so sin(30) still matches.
            if (Ofuns.Contains(express))
            { et = ExpressTypes.OpereateFun; return et; }
            // Every other run of characters that does not parse as a double, including mixes like
            // 2X, is treated as a variable name.
            if (this.IsNumber(express))
            { et = ExpressTypes.Number; }
            else
            { et = ExpressTypes.Charset; }
            return et;
        }

        /// <summary>
        /// 将公式拆分成有序的数组,并判断类型
        /// </summary>
        /// <param name="express">带计算公式</param>
        /// <returns>有序数组</returns>
        private ExpressTypeInfo[] SplitExpress(string express)
        {
            System.Collections.Generic.List<ExpressTypeInfo> ExpArray = new System.Collections.Generic.List<ExpressTypeInfo>();
            string symbol = string.Empty;
            string operand = string.Empty;
            // Characters not in m_OperateSymbol pile up into one operand, so letters, digits and .
            // join: 1.5 stays one number and SIN30 one name. An operand is emitted only when an
            // operator follows, which is why Execute appends #.
            for (int i = 0; i < express.Length; i++)
            {
                symbol = express.Substring(i, 1);
                if (symbol == " ") { continue; }
                if (m_OperateSymbol.IndexOf(symbol) > -1)//判断是否操作符
                {
                    if (operand.Length > 0)
                    {
                        ExpressTypeInfo exp0 = new ExpressTypeInfo();
                        exp0.ExpressType = GetExpressType(operand);
                        exp0.Express = operand;
                        ExpArray.Add(exp0);
                        operand = string.Empty;
                    }
                    //加入表达式有序数组，记录该值的顺序
                    ExpressTypeInfo exp = new ExpressTypeInfo();
                    // Every single-character operator, including ( ) and #, is typed OpereateFun
                    // so that Execute routes it to the operator stack.
                    exp.ExpressType = ExpressTypes.OpereateFun;
                    exp.Express = symbol;
                    ExpArray.Add(exp);
                }
                else
                {
                    operand = operand + symbol;
                }
            }
            return ExpArray.ToArray();
        }

        /// <summary>
        /// 公式计算
        /// </summary>
        /// <param name="strOperate">操作类型</param>
        /// <param name="dOperateValue">操作参数</param>
        /// <returns>计算结果</returns>
        private string CalcTriangleFunction(string strOperate, double dOperateValue)
        {
            double dOperaValue = dOperateValue;
            double dFunResult = 0;
            // Trigonometric arguments are in degrees and inverse results come back in degrees:
            // SIN(30) works on pi/6 radians, and ASIN(1) gives about 90.
            switch (strOperate.ToUpper())
            {
                case "ASIN":
                    dFunResult = Math.Asin(dOperaValue) * 180 / Math.PI;
                    break;
                case "ACOS":
                    dFunResult = Math.Acos(dOperaValue) * 180 / Math.PI;
                    break;
                case "ATAN":
                    dFunResult = Math.Atan(dOperaValue) * 180 / Math.PI;
                    break;
                case "ACTG":
                    // ACTG of 0 returns 0 instead of dividing by zero.
                    if (dOperaValue != 0)
                    {
                        dFunResult = Math.Atan(1 / dOperaValue) * 180 / Math.PI;
                    }
                    else
                    {
                        dFunResult = 0;
                    }
                    break;
                case "SIN":
                    dFunResult = Math.Sin((Math.PI / 180) * dOperaValue);
                    break;
                case "COS":
                    dFunResult = Math.Cos((Math.PI / 180) * dOperaValue);
                    break;
                case "TAN":
                    dFunResult = Math.Sin((Math.PI / 180) * dOperaValue) / Math.Cos((Math.PI / 180) * dOperaValue);
                    break;
                case "CTG":
                    dFunResult = Math.Cos((Math.PI / 180) * dOperaValue) / Math.Sin((Math.PI / 180) * dOperaValue);
                    break;
                case "SQRT":
                    dFunResult = Math.Sqrt(dOperaValue);
                    break;
                case "SQR":
                    dFunResult = dOperaValue * dOperaValue;
                    break;
                case "ABS":
                    dFunResult = Math.Abs(dOperaValue);
                    break;
            }
            return dFunResult.ToString();
        }

        /// <summary>
        /// 运算结果,对运算过程中的符号，对二个数进行运算
        /// </summary>
        /// <param name="strOperate">运算符号</param>
        /// <param name="dStart">第一个操作数</param>
        /// <param name="dEnd">第二个操作数</param>
        /// <returns>运算结果</returns>
        private string CalculateResult(string strOperate, double dStart, double dEnd)
        {
            double dResult = 0;
            // Any operator not listed below returns 0.
            switch (strOperate)
            {
                case "+": dResult = dStart + dEnd; break;
                case "-": dResult = dStart - dEnd; break;
                case "*": dResult = dStart * dEnd; break;
                // Division by zero yields 0 rather than infinity.
                case "/": if (dEnd != 0) dResult = dStart / dEnd; break;
                case "^": dResult = Math.Pow(dStart, dEnd); break;
            }
            return dResult.ToString();
        }

        /// <summary>
        /// 计算公式
        /// </summary>
        /// <param name="expression">带匹配公式</param>
        /// <returns>公式计算结果</returns>
        public string Execute(string expression)
        {
            // Without a hashtable, every variable name evaluates to 0.
            return Execute(expression, null);
        }

        /// <summary>
        /// 计算公式
        /// </summary>
        /// <param name="expression">带匹配公式</param>
        /// <param name="hashtable">默认参数值</param>
        /// <returns>公式计算结果</returns>
        public string Execute(string expression, System.Collections.Hashtable hashtable)
        {
            if (string.IsNullOrEmpty(expression))
            { return string.Empty; }
            // Spaces go first so that "- 5" and "( -3)" are also caught by the sign rewrites
            // below.
            expression = expression.Replace(" ", "");
            // A leading sign gets a 0 operand so it can be handled as a binary operator: -5
            // becomes 0-5.
            if (expression.StartsWith("+") ||
                expression.StartsWith("-"))
            { expression = "0" + expression; }
            // (-3) becomes (0-3); signs elsewhere, such as right after *, get no zero.
            expression = expression.Replace("(-", "(0-").Replace("(+", "(0+");
            // The # sentinel flushes the last operand in SplitExpress and, ranked 0 in both
            // tables, pops the remaining operators before the loop stops.
            if (!expression.EndsWith("#"))
            { expression += "#"; }
            // A popped operator is applied as binary if its text occurs in strMatch2 and as a
            // function if it occurs in strMatch1; both tests use IndexOf on these strings.
            string strMatch1 = "~ ASIN ACOS ATAN ACTG SIN COS TAN CTG  SQRT SQR ABS";
            string strMatch2 = "~ + - * / ^";
            // J walks the tokens, K is the top of OptArray and S the top of Parray. K starts at 1
            // with OptArray[1] still null, which GetFopNum ranks 0 like #; the first operand lands
            // in Parray[1].
            int J = 0; int K = 1; int S = 0; string PTemp = "";
            string strop = "";
            ExpressTypes eTemp = ExpressTypes.Number;
            bool bfind = true;
            // The fixed sizes of 100 and 200 bound how deep the stacks can grow; going past them
            // throws IndexOutOfRangeException.
            string[] OptArray = new string[100];
            OptArray[0] = "#";
            CalculateInfo[] Parray = new CalculateInfo[200];
            ExpressTypeInfo[] ExpArray = SplitExpress(expression.ToUpper());
            do
            {
                strop = ExpArray[J].Express;
                eTemp = ExpArray[J].ExpressType;
                if (strop != null && strop.Length > 0)
                {
                    if (eTemp == ExpressTypes.OpereateFun)
                    {
                        // Pop while the stacked operator outranks the incoming token. Trace for
                        // 2+3*4: at #, * (5) pops first and puts 12 in Parray[2], then + (3) puts
                        // 14 in Parray[1], and the null bottom (0) ends the loop.
                        while (GetFopNum(OptArray[K]) > GetGopNum(strop))
                        {
                            PTemp = OptArray[K];
                            // Binary step: the two top operands are combined into the lower slot,
                            // and the operand stack shrinks by one.
                            if (strMatch2.IndexOf(PTemp) > -1)
                            {//四则运算
                                Parray[S - 1].ExpressVar = CalculateResult(PTemp,
                                            Convert.ToDouble(Parray[S - 1].ExpressValue), Convert.ToDouble(Parray[S].ExpressValue));
                                Parray[S - 1].ExpressValue = Parray[S - 1].ExpressVar;
                                S = S - 1;
                            }
                            // Function step: the top operand is replaced in place. An = popped
                            // here matches neither list and is only dropped, so X=3 evaluates to
                            // 3.
                            if (strMatch1.IndexOf(PTemp) > -1) //三角函数运算
                            {
                                Parray[S].ExpressVar = CalcTriangleFunction(PTemp,
                                                Convert.ToDouble(Parray[S].ExpressValue));
                                Parray[S].ExpressValue = Parray[S].ExpressVar;
                            }
                            K = K - 1;
                        }
                        // Equal levels: a ) meeting its ( discards the pair, while # meeting the
                        // stack bottom does nothing and the loop then ends.
                        if (GetFopNum(OptArray[K]) == GetGopNum(strop))
                        {
                            if (strop == ")") K = K - 1;
                        }
                        // Otherwise the incoming token is pushed. For SQRT(16), SQRT and ( are
                        // pushed, ) removes the (, and the final # applies SQRT to 16 to give 4.
                        if (GetFopNum(OptArray[K]) < GetGopNum(strop))
                        {
                            K = K + 1;
                            OptArray[K] = strop;
                        }
                    }
                    else
                    {
                        S = S + 1;
                        Parray[S].ExpressVar = ExpArray[J].Express;
                        Parray[S].ExpressType = ExpArray[J].ExpressType;
                        // The token is already upper case and each key is uppercased and trimmed
                        // before comparing; the first matching key wins. An unmatched name, or any
                        // name when hashtable is null, becomes 0. A mapped value is stored as its
                        // ToString text, so a non-numeric value throws FormatException once an
                        // operator converts it.
                        if (Parray[S].ExpressType == ExpressTypes.Charset)
                        {
                            bfind = false;
                            if (hashtable != null)
                            {
                                foreach (System.Collections.DictionaryEntry entry in hashtable)
                                {
                                    if (entry.Key.ToString().ToUpper().Trim() == Parray[S].ExpressVar.Trim())
                                    {
                                        Parray[S].ExpressVar = entry.Value.ToString();
                                        bfind = true;
                                        break;
                                    }
                                    else
                                    { bfind = false; }
                                }
                            }
                            if (!bfind)
                            { Parray[S].ExpressVar = "0"; }
                        }
                        Parray[S].ExpressValue = Parray[S].ExpressVar;
                    }
                }	// end if strop.Length
                else
                { return Parray[S].ExpressValue; }
                J = J + 1;
            } while (strop != "#");
            return Parray[S].ExpressValue;
        }



        /// <summary>
        /// 静态方法
        /// 计算公式
        /// </summary>
        /// <param name="expression">待计算公式</param>
        /// <returns>计算结果</returns>
        public static string Execute2(string expression)
        {
            return Execute2(expression, null);
        }

        /// <summary>
        /// 静态方法
        /// 带默认参数的计算公式
        /// </summary>
        /// <param name="expression">待计算公式</param>
        /// <param name="hashtable">默认参数值</param>
        /// <returns>计算结果</returns>
        public static string Execute2(string expression, System.Collections.Hashtable hashtable)
        {
            // A fresh instance per call, because the priority tables live in instance fields
            // filled by the constructor.
            CalculateExpress ce = new CalculateExpress();
            return ce.Execute(expression, hashtable);
        }

        /// <summary>
        /// Number is text that parses as a double; Charset is any other name, resolved through the
        /// hashtable; OpereateFun covers operator symbols and the listed function names.
        /// </summary>
        private enum ExpressTypes
        {
            Number, Charset, OpereateFun
        }
    }
}
