/*
 * Orders C1FlexGrid rows for a sort on one column; the grid, the column and the direction are
 * fixed at construction. Compare takes Row objects and reads each row's cell in that column. A row
 * whose UserData is a string goes last, then rows with empty cells, and the rest are ordered by
 * prefix and number, by numeric value or by text. Raw results are built inverted, and the final
 * step flips them back according to the direction.
 */
using System;
using C1.Win.C1FlexGrid;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZENTANOR.PribeVo
{
    class FlexSortComparer : IComparer
    {
        /// <summary>
        /// Matches a letter prefix, an optional hyphen, a number and an optional hyphen-number
        /// suffix, such as "CD12", "CD-12" or "CD-12-3"; Compare reads the named groups back.
        /// </summary>
        static Regex rxExten = new Regex(@"^(?<type>[a-zA-Z]+)-?(?<number1>[0-9]+)(-(?<number2>[0-9]+))?$");
        C1FlexGrid _flex;
        int m_Col = 1;
        bool isAsc = true;//排序方向
        /// <summary>
        /// col is the grid column whose cell values are compared; the value passed here replaces
        /// the m_Col default of 1.
        /// </summary>
        public FlexSortComparer(C1FlexGrid flex, int col,bool isAscSort)
        {
            _flex = flex;
            m_Col = col;
            isAsc = isAscSort;
        }

        /// <summary>
        /// x and y are cast to Row without checks, so only Row objects may be passed.
        /// </summary>
        public int Compare(object x, object y)
        {
            int reValue = 0;
            if (x == y)
            {
                return 0;
            }
            //这里实现升降序的问题
            //为增强用户体验，本想实现末行在升序时永远在第一行，
            //但在用户做筛选时也要考虑到用户定义的筛选条件是否满足要求
            //其次，每次在排序前需要定义是否有末行，否则，会经常错序
            else if (((Row)x).UserData is string)//末行
            {
                if (isAsc)
                {
                    reValue = -1;
                }
                else
                {
                    reValue = 1;
                }
            }
            else if (((Row)y).UserData is string)//末行
            {
                if (isAsc)
                {
                    reValue = 1;
                }
                else
                {
                    reValue = -1;
                }
            }
            else if (_flex[((Row)x).Index, m_Col] == null)
            {
                if (isAsc)
                {
                    reValue = -1;
                }
                else
                {
                    reValue = 1;
                }
            }
            else if (_flex[((Row)y).Index, m_Col] == null)
            {
                if (isAsc)
                {
                    reValue = 1;
                }
                else
                {
                    reValue = -1;
                }
            }
            else 
            {
                string xStr = _flex[((Row)x).Index, m_Col].ToString();
                string yStr = _flex[((Row)y).Index, m_Col].ToString();
                // If either value doesn't fit the pattern, both are compared as doubles when both
                // parse, so "9" precedes "10"; otherwise a culture-sensitive text comparison
                // decides.
                if (!rxExten.IsMatch(xStr) || !rxExten.IsMatch(yStr))
                {
                    double outX = 0, outY = 0;
                    if(double.TryParse(xStr, out outX) && double.TryParse(yStr, out outY))
                    {
                        reValue = outX > outY ? 1 : (outX < outY ? -1 : 0);
                    }
                    else 
                    {
                        reValue = string.Compare(xStr, yStr);
                    }
                }
                else
                {
                    Match matchX = rxExten.Match(xStr);
                    Match matchY = rxExten.Match(yStr);
                    string commonStr = "";
                    string contextStrY = "";
                    commonStr = matchX.Result("${type}");
                    contextStrY = matchY.Result("${type}");
                    reValue = string.Compare(commonStr, contextStrY);
                    if (reValue == 0)
                    {
                        //需要转化为数字后再比较，否则会出现CD-2<CD-12的情况
                        commonStr = matchX.Result("${number1}");
                        contextStrY = matchY.Result("${number1}");
                        if (commonStr.Length>0 && contextStrY.Length > 0)
                        {
                            // The numbers are compared as integers by their difference, so only
                            // the sign matters; the second number counts only when both values
                            // have one, so "CD-2" and "CD-2-5" compare equal.
                            reValue = int.Parse(commonStr) - int.Parse(contextStrY);
                            if (reValue == 0)
                            {
                                commonStr = matchX.Result("${number2}");
                                contextStrY = matchY.Result("${number2}");
                                if (commonStr.Length > 0 && contextStrY.Length > 0)
                                {
                                    reValue = int.Parse(commonStr) - int.Parse(contextStrY);
                                }
                            }
                        }
                    }
                }
                // The result is inverted here and again at the end when ascending: "CD-2" against
                // "CD-12" gives -10, so ascending keeps -10 and puts CD-2 first, while descending
                // returns 10.
                reValue = -reValue;
            }
            // The final negation applies to every branch, so each raw value above is written with
            // its sign inverted for ascending order. For example, the totals row (marked by its
            // UserData) gets -1 when ascending, which becomes 1, so it always sorts after every
            // other row in either direction.
            if (isAsc)
            {
                reValue = -reValue;
            }
            return reValue;
        }
    }
}
