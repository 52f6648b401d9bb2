/*
 * Builds multi-row merged headers for C1FlexGrid schedule tables from an XML file and applies
 * shared display styles. BoundGridHeader and GetGridTitle load 构件统计表.xml and pick the child of the
 * Header root whose Paramter attribute matches the table name. SetTable sizes the grid from
 * GetMax, fills header cells through BoundHeaderData and the recursive GetData, then merges and
 * styles them. The static maxDepth, maxColumn and tempNode fields are shared scratch state reset
 * at the start of GetMax and GetXmlNode, so each result must be read before the next such call.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Windows.Forms;
using System.Xml;

namespace ZENTANOR.T3ptToRevit.ViewSchedule
{
    /// <summary>
    /// 明细表统计通用类
    /// </summary>
    public class ViewScheduleStatistic
    {
        /// <summary>
        /// Names of the cell styles that CreateStyles adds and SetTable applies by name.
        /// </summary>
        static readonly string strTextLeft = "TextLeft";
        static readonly string strTextRight = "TextRight";
        static readonly string strTextConter = "TextConter";
        static readonly string strTextNumber = "TextNumber";    // 数值格式
        static readonly string strTextHeader = "TextHead";

        /// <summary>
        /// Filled by GetDepth: maxDepth holds the deepest branch level reached and maxColumn counts
        /// leaf nodes.
        /// </summary>
        static int maxDepth = 0;
        static int maxColumn = 0;
        /// <summary>
        /// Holds the match found by GetNode until GetXmlNode returns it.
        /// </summary>
        static XmlNode tempNode;
        public static void BoundGridHeader(C1FlexGrid _flex, string tableName)
        {

            string filePath = System.IO.Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, "构件统计表.xml");          // 加载文件路径
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.Load(filePath);
            // "Header" is selected relative to the document, so it matches only a root element of
            // that name.
            XmlNodeList xmlList = xDoc.SelectNodes("Header");
            if (xmlList.Count > 0)
            {
                XmlNode xmlFirstNode = xmlList[0];
                if (!xmlFirstNode.HasChildNodes) return;
                // Only direct children of Header are searched, by their Paramter attribute. If
                // none matches, the grid is left untouched.
                XmlNode xmlNode = xmlFirstNode.SelectSingleNode("*[@Paramter=\"" + tableName + "\"]");
                if (xmlNode != null)
                {
                    SetTable(_flex, xmlNode);
                }
            }

        }

        public static string GetGridTitle(string tableName)
        {
            string returnName = string.Empty;
            string filePath = System.IO.Path.Combine(DotNetDll.AppBaseInfo.AppRunPath, "构件统计表.xml");          // 加载文件路径
            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.Load(filePath);
            XmlNodeList xmlList = xDoc.SelectNodes("Header");
            if (xmlList.Count > 0)
            {
                XmlNode xmlFirstNode = xmlList[0];
                if (!xmlFirstNode.HasChildNodes) return string.Empty;
                XmlNode xmlNode = xmlFirstNode.SelectSingleNode("*[@Paramter=\"" + tableName + "\"]");
                if (xmlNode != null)
                {
                    // Returns the element name of the matched table node, or an empty string when
                    // the file has no match.
                    returnName = xmlNode.Name;
                }
            }
            return returnName;
        }


        static void SetTable(C1FlexGrid _flex, XmlNode firstNode)
        {
            // Starting at 1 makes rowCount one more than the nesting of group elements. A table
            // node whose children are leaf A and group G with leaves B and C gives two header rows
            // and three columns, one per leaf.
            int beginDepth = 1;
            int rowCount, columnCount;
            GetMax(firstNode, ref beginDepth, out rowCount, out columnCount);


            _flex.Clear();
            // Every row is a fixed header row and no column is fixed, so data rows must be added
            // later.
            _flex.Rows.Count = rowCount;
            _flex.Rows.Fixed = rowCount;
            _flex.Cols.Count = columnCount;
            _flex.Cols.Fixed = 0;
            BoundHeaderData(_flex, firstNode);


            // Merging applies only to fixed cells. Enabling it on each row and column lets
            // adjacent header cells with equal text join, both across and down.
            _flex.AllowMerging = AllowMergingEnum.FixedOnly;
            for (int i = 0; i < rowCount; i++)
            {
                _flex.Rows[i].AllowMerging = true;
            }
            for (int i = 0; i < columnCount; i++)
            {
                _flex.Cols[i].AllowMerging = true;
            }

            _flex.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.SingleColumn;

            CreateStyles(_flex);

            //标题样式
            CellRange cellRange = _flex.GetCellRange(0, 0, rowCount - 1, columnCount - 1);
            // The header style covers the whole header block, from cell (0,0) to the last fixed
            // row and column.
            cellRange.Style = _flex.Styles[strTextHeader];
        }

        /// <summary>
        /// 格式化C1数据表
        /// </summary>
        /// <param name="dgView">C1界面</param>
        public static void FormatData(C1FlexGrid dgView)
        {
            // Sets fill docking, a 25 pixel minimum row height, read-only cells and a white
            // background. The name column is widened only if a column named 名称 exists.
            dgView.Dock = DockStyle.Fill;
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = System.Drawing.Color.White;
            if (dgView.Cols["名称"] != null)
            {
                dgView.Cols["名称"].Width = 200;
            }

            dgView.Styles.Normal.Border.Color = System.Drawing.Color.Gray;
            dgView.Styles.EmptyArea.BackColor = System.Drawing.Color.White;

            //干掉单元格内左右间距
            C1.Win.C1FlexGrid.CellStyle nullMargin = dgView.Styles.Add("nullMargin");
            // The nullMargin style is only added here, with zero left and right margins; cells use
            // it only where it is assigned to them.
            nullMargin.Margins.Right = 0;
            nullMargin.Margins.Left = 0;
        }


        /// <summary>
        /// 绑定列数,每行绑定的行数要相同，否则出错
        /// </summary>
        public static void BoundHeaderData(C1FlexGrid _flex, XmlNode xmlFirstNode)
        {

            // Header filling starts at the top-left cell and proceeds column by column, with each
            // leaf taking the next column.
            int rowIndex = 0;
            int colIndex = 0;
            GetData(_flex, xmlFirstNode, ref rowIndex, ref colIndex);

            // From row 1 down, each empty header cell copies the cell above it, so a leaf near the
            // top repeats down to the bottom row and the merging in SetTable joins it into one
            // tall cell. In the A and G example, row 1 column 0 is empty and receives A's text.
            for (int i = 1; i < _flex.Rows.Fixed; i++)
            {
                for (int j = 0; j < _flex.Cols.Count; j++)
                {
                    if (_flex[i, j] == null)
                    {
                        _flex[i, j] = _flex[i - 1, j];
                    }
                }
            }

        }

        static void GetData(C1FlexGrid _flex, XmlNode xmlFirstNode, ref int rowIndex, ref int colIndex)
        {
            // Walks children in document order. Any node with child nodes, including text, counts
            // as a group, and each leaf advances colIndex by one.
            foreach (XmlNode node in xmlFirstNode.ChildNodes)
            {
                if (node.ChildNodes.Count > 0)
                {
                    // The group's children are written one row lower, and rowIndex is restored
                    // afterwards so later siblings stay on this row.
                    rowIndex = rowIndex + 1;
                    GetData(_flex, node, ref rowIndex, ref colIndex);
                    rowIndex = rowIndex - 1;
                    int beginDepth = rowIndex + 1 + 1;
                    int rowCount, columnCount;
                    // Only columnCount is used here: the number of leaves under the group, which
                    // are the columns just filled, ending before colIndex. This GetMax call also
                    // resets the shared static counts.
                    GetMax(node, ref beginDepth, out rowCount, out columnCount);
                    for (int j = colIndex - columnCount; j < colIndex; j++)
                    {
                        // The group's element name overwrites the Paramter text its leaves wrote
                        // into this row. For G over B and C at columns 1 and 2, both cells of row
                        // 0 get G's name and merge.
                        _flex[rowIndex, j] = node.Name;
                    }
                }
                else
                {
                    // The leaf's Paramter value becomes both the column key and the header text,
                    // so every leaf needs that attribute.
                    _flex.Cols[colIndex].Name = node.Attributes["Paramter"].Value.Trim();
                    _flex[rowIndex, colIndex] = node.Attributes["Paramter"].Value.Trim();
                    if (rowIndex > 0)
                    {
                        // Leaves below the top row also write their parent's Paramter attribute
                        // one row up; the group's element name later overwrites it.
                        _flex[rowIndex - 1, colIndex] = node.ParentNode.Attributes["Paramter"].Value.Trim();
                    }
                    colIndex = colIndex + 1;
                }
            }
        }


        public static void GetMax(XmlNode xmlFirstNode, ref int depth, out int rowCount, out int columnCount)
        {
            // Resets the shared counts before the walk, so results from an earlier call do not
            // carry over.
            maxDepth = 0;
            maxColumn = 0;
            GetDepth(xmlFirstNode, ref depth);
            rowCount = maxDepth;
            columnCount = maxColumn;
            // When all of a node's children are leaves, maxDepth stays at 0, so at least one
            // header row is reported.
            if (rowCount == 0)
            {
                rowCount = 1;
            }
        }
        /// <summary>
        /// 获取资源中深度和列数
        /// </summary>
        static void GetDepth(XmlNode xmlFirstNode, ref int depth)
        {
            foreach (XmlNode node in xmlFirstNode.ChildNodes)
            {

                // depth is raised before descending and lowered after, so the caller's value is
                // unchanged on return. maxDepth records it after the recursive walk.
                if (node.ChildNodes.Count > 0)
                {
                    depth = depth + 1;
                    GetDepth(node, ref depth);

                    if (depth > maxDepth)
                    {
                        maxDepth = depth;
                    }
                    depth = depth - 1;
                }
                else
                {
                    // Leaves are counted at every level of the subtree, so maxColumn is the total
                    // leaf count.
                    maxColumn++;
                }
            }

        }



        public static XmlNode GetXmlNode(string fileName, string nodeName)
        {

            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.Load(fileName);
            // Takes the first Header root element and searches its descendants by element name. It
            // returns null when no node matches.
            XmlNodeList xmlList = xDoc.SelectNodes("Header");
            XmlNode xmlFirstNode = xmlList[0];
            tempNode = null;
            GetNode(xmlFirstNode, nodeName);
            return tempNode;
        }


        static void GetNode(XmlNode xmlNode, string nodeName)
        {
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // A matching name is stored in tempNode and ends the scan of this node's remaining
                // children.
                if (node.Name == nodeName)
                {
                    tempNode = node;
                    break;
                }
                // Non-matching nodes with children are searched recursively, depth first.
                if (node.HasChildNodes)
                {
                    GetNode(node, nodeName);
                }
            }
        }


        /// <summary>
        /// Adds the alignment, number and header styles by name. Each call also attaches one more
        /// AfterResizeColumn handler to the grid.
        /// </summary>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            CellStyle style;
            //内容

            style = dgView.Styles.Add(strTextConter);
            style.TextAlign = TextAlignEnum.CenterCenter;

            style = dgView.Styles.Add(strTextLeft);
            style.TextAlign = TextAlignEnum.LeftCenter;

            style = dgView.Styles.Add(strTextRight);
            style.TextAlign = TextAlignEnum.RightCenter;

            style = dgView.Styles.Add(strTextNumber);
            style.TextAlign = TextAlignEnum.RightCenter;
            // Numbers are right aligned in 10 point Arial; the header style below uses bold 9
            // point Arial on the system control colour.
            style.Font = new System.Drawing.Font("Arial", 10f);

            //表头

            style = dgView.Styles.Add(strTextHeader);
            style.Font = new System.Drawing.Font("Arial", 9f, System.Drawing.FontStyle.Bold);
            style.TextAlign = TextAlignEnum.CenterCenter;
            style.BackColor = System.Drawing.SystemColors.Control;

            // With word wrap on, row heights depend on column widths, which is why the resize
            // handler refits the rows.
            dgView.Styles.Normal.WordWrap = true;    // 自动换行



            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }


        static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {

            // The direct cast throws if sender is not a C1FlexGrid; the check only covers a null
            // sender.
            C1FlexGrid flex = (C1FlexGrid)sender;
            if (flex != null)
            {
                // Refits every row's height to its wrapped text after a column width changes.
                flex.AutoSizeRows();
            }
        }
    }
}
