/*
 * Names Revit grids in the current document. It can ask the user for a new grid's name, rename
 * existing grids that clash with a given name, and produce the next free name for GetGridNameKJ or
 * GetGridNameJS from the rule and start values in GridTypeExtend's options. Each candidate name is
 * stepped by GetGridNameByRule, as a number, as a letter sequence that skips JumpList entries, or
 * as a letter with a number suffix, until no other grid uses it. Lookups compare exact,
 * case-sensitive names against lists from doc.GetGrids. NowValueAdd is a separate one-step
 * increment for free-form values.
 */
namespace ZENTANOR.RevitGrid
{
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using ZENTANOR.RevitBaseDll;
    using ZENTANOR.RevitBaseDll.Extends;
    using ZENTANOR.RevitBaseDll.WinForms;
    using ZENTANOR.RevitGrid.Forms;

    public class GridNameManage : GridUtil
    {
        public GridNameManage(ExternalDataWrapper p_wrapper)
            : base(p_wrapper)
        {
        }

        /// <summary>
        /// The static members take the document from ExternalDataWrapper.Current, not from the
        /// wrapper passed to the constructor.
        /// </summary>
        private static ExternalDataWrapper wrapper
        {
            get
            {
                return ExternalDataWrapper.Current;
            }
        }

        public void SetGridName(Grid firstGrid, Grid newGrid)
        {
            Autodesk.Revit.DB.Document doc = wrapper.Doc;

            // The grid list is read once before the loop, and every duplicate check runs against
            // this one list.
            List<Grid> grids = doc.GetGrids(null, false);

            bool isDuplicate = false;
            // newGrid takes firstGrid's grid type before any name is asked for, so it keeps that
            // type even if the later branches change it.
            GridTypeExtend.ChangeGridType(newGrid, firstGrid.GridType);
            while (true)
            {
                // A new dialog is made on each pass, and its buttons are shown because
                // GridNameForm hides them by default.
                using (GridNameForm frm = new GridNameForm())
                {
                    frm.Text = "轴号";
                    frm.label1.Text = "轴号";
                    frm.btnOk.Visible = true;
                    frm.btnCancel.Visible = true;

                    if (isDuplicate)
                    {
                        frm.Text = "轴号-重复,请重新输入!";
                    }
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        //判断是否为空
                        if (!string.IsNullOrEmpty(frm.GridName))
                        {
                            //判断在当前项目中是否存在该轴号
                            if (grids.Count > 0)
                            {
                                // Names must match exactly, and newGrid itself is skipped by
                                // element id, so entering its current name does not count as a
                                // duplicate.
                                var sameNames = grids.FindAll(p => p.Name.Equals(frm.GridName) && !p.Id.IntegerValue.Equals(newGrid.Id.IntegerValue));
                                if (sameNames != null && sameNames.Count > 0)
                                {
                                    isDuplicate = true;
                                    // continue leaves the using block, which disposes this dialog
                                    // before the next one opens with the duplicate title.
                                    continue;
                                }
                            }

                            //修改轴号名字
                            newGrid.Name = frm.GridName;
                            // The grid type is then chosen by the length of the new name; for
                            // example, "A12" passes 3.
                            newGrid.GridType = GridTypeExtend.ChangeGridType(newGrid.GridType, newGrid.Name.Length);
                            break;
                        }
                        else
                        {
                            // An empty name, like cancelling below, leaves the name as it was and
                            // sets the None title type.
                            GridTypeExtend.ChangeGridType(newGrid, GridTitleType.None, true);
                            break;
                        }
                    }
                    else
                    {
                        GridTypeExtend.ChangeGridType(newGrid, GridTitleType.None, true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Renames each grid whose name equals name to name, "-", and the lowest index not yet used
        /// in grids. Because each renamed grid keeps its place in the list, later duplicates skip
        /// that index: with "3", "3" and "3-0" present, the two "3" grids become "3-1" and "3-2".
        /// Only names in the given list are checked.
        /// </summary>
        public static void ExistChangeName(string name, List<Grid> grids)
        {
            List<Grid> repetition = grids.FindAll(p => p.Name.Equals(name));
            if (repetition != null && repetition.Count > 0)
            {
                foreach (var item in repetition)
                {
                    Element ele = null;
                    // When the grid belongs to a multi-segment grid, that parent element is
                    // renamed. Otherwise ele falls back to the grid itself, and item is renamed in
                    // both cases so later lookups see the new name.
                    var eid = MultiSegmentGrid.GetMultiSegementGridId(item);
                    if (eid != null && eid != ElementId.InvalidElementId)
                    {
                        ele = ExternalDataWrapper.Current.Doc.GetElement(eid);
                    }

                    if (ele == null)
                    {
                        ele = item;
                    }

                    for (int i = 0; ; i++)
                    {
                        string tempName = name + "-" + i;
                        var temp = grids.Find(p => p.Name.Equals(tempName));
                        if (temp == null)
                        {
                            ele.Name = tempName;
                            item.Name = tempName;
                            break;
                        }
                    }
                }
            }
        }

        public static string GetGridNameKJ(Grid grid)
        {
            return GetGridName(true, grid);
        }

        public static string GetGridNameJS(Grid grid)
        {
            return GetGridName(false, grid);
        }

        /// <summary>
        /// Picks the rule set for the requested direction, takes a start name from the options, and
        /// advances it with GetGridNameByRule until no grid other than the target uses it. The
        /// first free value is returned, which may be the start name itself.
        /// </summary>
        private static string GetGridName(bool isKaiJian, Grid grid)
        {
            string result = null;
            var gridOption = GridTypeExtend.GetOption();

            var type = gridOption.KaiJian;
            if (!isKaiJian)
            {
                type = gridOption.JinShen;
            }

            string gridName = "";
            // For letter rules an empty JinShenStr starts at "A"; a rule value with no case here
            // leaves the start name empty.
            switch (type)
            {
                case GridNameRule.Number:
                    gridName = gridOption.KaiJianStr.ToString();
                    break;

                case GridNameRule.ChristcrossRow:
                case GridNameRule.Both:
                    gridName = gridOption.JinShenStr;
                    if (string.IsNullOrEmpty(gridName))
                    {
                        gridName = "A";
                    }
                    break;
            }

            var grids = wrapper.Doc.GetGrids(null, false);
            while (true)
            {
                // Leaving out the target grid's own id lets the grid keep a name it already has.
                var show = gridName == null || grids.Exists(p => !p.Id.IntegerValue.Equals(grid.Id.IntegerValue) && p.Name.Equals(gridName));
                if (show)
                {
                    gridName = GetGridNameByRule(type, gridName, gridOption.JumpList);
                }
                else
                {
                    result = gridName;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Makes one step for the given rule. Number parses the name and adds one, so "9" gives
        /// "10", and a name that is not a number makes Convert.ToInt32 throw. A rule with no case
        /// here returns null.
        /// </summary>
        public static string GetGridNameByRule(GridNameRule gridNameRule, string name, List<string> wipeOff)
        {
            string reslut = null;
            switch (gridNameRule)
            {
                case GridNameRule.Number:
                    var numberName = Convert.ToInt32(name);
                    numberName++;
                    reslut = numberName.ToString();
                    break;

                case GridNameRule.ChristcrossRow:
                    reslut = GetGridNameByChristcrossRow(name, wipeOff);

                    break;

                case GridNameRule.Both:
                    reslut = GetGridNameByBoth(name, wipeOff);
                    break;
            }
            return reslut;
        }

        /// <summary>
        /// Steps the name like a counter starting from its last character. Skipping a JumpList
        /// entry comes from the advanced number, not the returned char; with "I" in the list, "H"
        /// becomes "J". A step that reaches 'Z' wraps to 'A' and carries left, so "AY" gives "BA",
        /// and at the first character a new letter is inserted, so "Y" gives "AA".
        /// </summary>
        private static string GetGridNameByChristcrossRow(string name, List<string> wipeOff)
        {
            string result = "";

            var ws = name.ToList();
            int number = 0;
            for (int i = ws.Count - 1; i >= 0; i--)
            {
                number = Convert.ToInt32(ws[i]);
                number++;
                var n = CheckNowNameChar(wipeOff, ref number);
                if (n.Equals('z') || n.Equals('Z'))
                {
                    number = n - 25;
                    ws[i] = CheckNowNameChar(wipeOff, ref number);
                    if (i - 1 < 0)
                    {
                        ws.Insert(0, (char)number);
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    ws[i] = (char)number;
                    break;
                }
            }

            foreach (var w in ws)
            {
                result += w;
            }

            return result;
        }

        /// <summary>
        /// When the candidate char appears in wipeOff, last is moved past it, but the char returned
        /// is the candidate from before that move; callers read last when they need the skipped
        /// value.
        /// </summary>
        private static char CheckNowNameChar(List<string> wipeOff, ref int last)
        {
            var tempStr = (char)last;
            foreach (var item in wipeOff)
            {
                if (tempStr.ToString().Equals(item))
                {
                    last++;
                    if (tempStr.Equals('z') || tempStr.Equals('Z'))
                    {
                        break;
                    }
                }
            }
            return tempStr;
        }

        /// <summary>
        /// Splits name into a leading letter and an optional integer suffix. The letter steps by
        /// one; after 'Z' or 'z' it drops by 25 to 'A' or 'a' and the suffix rises. So "C2" gives
        /// "D2", "Z" gives "A1" and "Z1" gives "A2". A zero suffix is left out. An empty name, or a
        /// suffix that is not an integer, makes the Convert call throw.
        /// </summary>
        private static string GetGridNameByBoth(string name, List<string> wipeOff)
        {
            string result = "";
            var ws = name.ToList();
            char letter;
            int number = 0;
            if (name.Length > 1)
            {
                letter = Convert.ToChar(name.Substring(0, 1));
                number = Convert.ToInt32(name.Substring(1));
            }
            else
            {
                letter = Convert.ToChar(name);
            }

            if (letter.Equals('z') || letter.Equals('Z'))
            {
                number++;
                letter = Convert.ToChar(letter - 25);

                letter = filterNumber(wipeOff, letter);
            }
            else
            {
                letter = Convert.ToChar(letter + 1);

                letter = filterNumber(wipeOff, letter);
            }

            if (number != 0)
            {
                result = Convert.ToChar(letter).ToString() + number.ToString();
            }
            else
            {
                result = letter.ToString();
            }

            return result;
        }

        /// <summary>
        /// Walks wipeOff once, in order, and bumps the letter each time it equals the current
        /// entry. With ["I","J"], 'I' becomes 'K', but with ["J","I"] it stops at 'J'. A 'Z' or 'z'
        /// match ends the walk without bumping.
        /// </summary>
        private static char filterNumber(List<string> wipeOff, char number)
        {
            foreach (var item in wipeOff)
            {
                if (number.ToString().Equals(item))
                {
                    if (number.Equals('z') || number.Equals('Z'))
                    {
                        break;
                    }

                    number = Convert.ToChar(number + 1);
                }
            }
            return number;
        }

        /// <summary>
        /// Tries "F100", "F101" and so on until a name is unused; the double formats without a
        /// decimal point for these whole values, so the names contain no ".0".
        /// </summary>
        public static string GetReferenceGridName()
        {
            double number = 100;
            string result = "F" + number;
            var grids = wrapper.Doc.GetGrids(null, false);

            while (true)
            {
                var exite = grids.Exists(p => p.Name.Equals(result));
                if (!exite)
                {
                    break;
                }
                else
                {
                    number++;
                    result = "F" + number;
                }
            }
            return result;
        }

        /// <summary>
        /// When isAdd is false, text values come back unchanged and a purely numeric value is only
        /// reformatted as an int, so "007" gives "7". Null or empty gives "".
        /// </summary>
        public static string NowValueAdd(bool isAdd, string value)
        {
            StringBuilder str = new StringBuilder();
            if (!string.IsNullOrEmpty(value))
            {
                int number = -1;
                var ws = value.ToList();
                // Values ending in a digit carry through their trailing digits like a decimal
                // counter, so "A9" gives "A10" and "B19" gives "B20".
                if (!int.TryParse(value, out number))
                {
                    var valueStr = value.Substring(value.Length - 1);

                    int numberStr = -1;
                    if (int.TryParse(valueStr, out numberStr))
                    {
                        if (isAdd)
                        {
                            for (int i = ws.Count - 1; i >= 0; i--)
                            {
                                number = Convert.ToInt32(ws[i]);

                                if (number >= 48 && number <= 57)
                                {
                                    number++;
                                    if (number == 58)
                                    {
                                        ws[i] = (char)48;
                                        if (i - 1 >= 0)
                                        {
                                            int temp = Convert.ToInt32(ws[i - 1]);
                                            if (temp >= 48 && temp <= 57)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                ws.Insert(i, '1');
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            ws.Insert(i, '1');
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        ws[i] = (char)number;
                                        break;
                                    }
                                }
                                else
                                {
                                    ws[i] = (char)number;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (isAdd)
                        {
                            for (int i = ws.Count - 1; i >= 0; i--)
                            {
                                number = Convert.ToInt32(ws[i]);
                                number++;
                                char s = (char)number;

                                if (s.Equals('i') || s.Equals('I') || s.Equals('o') || s.Equals('O'))
                                {
                                    number++;
                                }
                                if (s.Equals('z') || s.Equals('Z'))
                                {
                                    number = s - 25;
                                    ws[i] = (char)number;
                                    if (i - 1 < 0)
                                    {
                                        ws.Insert(0, (char)number);
                                        break;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    ws[i] = (char)number;
                                    break;
                                }
                            }
                        }
                    }

                    for (int i = 0; i < ws.Count; i++)
                    {
                        str.Append(ws[i]);
                    }
                }
                else
                {
                    if (isAdd)
                    {
                        number++;
                    }

                    str.Append(number.ToString());
                }
            }

            return str.ToString();
        }
    }
}
