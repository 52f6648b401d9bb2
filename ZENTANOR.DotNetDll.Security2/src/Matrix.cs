/*
 * Builds a grid of elements linked into closed rings and walks one ring before asking an
 * authentication proxy to validate. Initialize cuts W×H fresh elements into consecutive groups of
 * randomly chosen length and drops each member into a random empty cell. It then points each
 * member's Next at the serialized coordinates of the following member, and the last member points
 * back to the first. Validate starts at a random cell and follows Next links until it returns to
 * the starting element; only then does it call the proxy's Validate. Initialize must run first, or
 * the start cell is empty and Validate returns Error.
 */
using System;
using System.Collections.Generic;

namespace ZENTANOR.DotNetDll.Security2
{
    /// <summary>
    /// 矩阵
    /// </summary>
    [Serializable()]
    public sealed class Matrix
    {
        [Serializable()]
        private struct XY
        {
            public Int32 X;
            public Int32 Y;

            public XY(Int32 x, Int32 y)
            {
                this.X = x;
                this.Y = y;
            }
        }

        /// <summary>
        /// 矩阵
        /// </summary>
        private MatrixElement[,] items;

        /// <summary>
        /// 矩阵
        /// </summary>
        public Matrix(UInt32 w, UInt32 h)
        {
            // Both sides are raised to at least 10, so new Matrix(4, 20) yields a 10×20 grid.
            w = Math.Max(10u, w);
            h = Math.Max(10u, h);
            this.items = new MatrixElement[w, h];
        }

        /// <summary>
        /// 矩阵的宽度
        /// </summary>
        public Int32 W
        {
            get { return this.items.GetLength(0); }
        }

        /// <summary>
        /// 矩阵的高度
        /// </summary>
        public Int32 H
        {
            get { return this.items.GetLength(1); }
        }

        /// <summary>
        /// Scans the whole grid for null cells and picks one at random, seeded from a new Guid's
        /// hash. When the grid is full it returns false with x and y left at -1.
        /// </summary>
        private Boolean Position(out Int32 x, out Int32 y)
        {
            x = -1;
            y = -1;
            List<XY> empties = new List<XY>(this.items.Length);

            Int32 i, j;
            MatrixElement item;
            for (i = 0; i < this.items.GetLength(0); i++)
            {
                for (j = 0; j < this.items.GetLength(1); j++)
                {
                    item = items[i, j];
                    if (item == null)
                    {
                        empties.Add(new XY(i, j));
                    }
                }
            }

            if (empties.Count <= 0) { return false; }

            Guid g = Guid.NewGuid();
            Random r = new Random(g.GetHashCode());
            Int32 index = r.Next(0, empties.Count - 1);
            x = empties[index].X;
            y = empties[index].Y;
            return true;
        }

        /// <summary>
        /// 获取Item
        /// </summary>
        public MatrixElement GetItem(Int32 x, Int32 y)
        {
            // Out-of-range coordinates return null instead of throwing, and so does an empty cell.
            if (x < 0 || x >= this.W) { return null; }
            if (y < 0 || y >= this.H) { return null; }
            return this.items[x, y];
        }

        /// <summary>
        /// 初始化Matrix
        /// </summary>
        public Results Initialize(IAuthenProxy session)
        {

            if (session == null) { return Results.Error; }

            // One element is created per cell, so the 10×10 grid used by the scheduler makes 100
            // elements. Placing all of them fills every cell.
            Int32 all = this.W * this.H;
            MatrixElement[] us = new MatrixElement[all];
            Int32 i;
            for (i = 0; i < us.Length; i++)
            {
                us[i] = new MatrixElement();
            }
            //随机获取列表

            Int32[] lines = new Int32[] { 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            Int32 count = 0;
            List<MatrixElement[]> listMinx = new List<MatrixElement[]>();
            Guid g;
            Random r;
            Int32 index;
            Int32 lineCount;
            List<MatrixElement> listItem;
            Int32 j;
            // Slices the elements in order into groups whose length is drawn from the lines table.
            // The last group is cut short when the elements run out, so it may be smaller than the
            // drawn length.
            while (count < us.Length)
            {
                g = Guid.NewGuid();
                r = new Random(g.GetHashCode() + count + 1);
                index = r.Next(0, lines.Length - 1);

                lineCount = lines[index];

                listItem = new List<MatrixElement>();
                for (j = 0; j < lineCount; j++)
                {
                    listItem.Add(us[count]);
                    count++;
                    if (count >= us.Length) { break; }
                }
                if (listItem.Count > 0)
                {
                    listMinx.Add(listItem.ToArray());
                }
            }

            Int32 x, y, k, nextX;
            MatrixElement itemA, itemB;
            Boolean found;
            String S;
            foreach (MatrixElement[] itm in listMinx)
            {
                for (k = 0; k < itm.Length; k++)
                {
                    x = 0; y = 0;
                    itemA = itm[k];
                    found = this.Position(out x, out y);
                    if (found)
                    {
                        itemA.X = x;
                        itemA.Y = y;
                        // Dephi records the size of the ring this element belongs to, and Onwer
                        // holds the grid that contains it.
                        itemA.Dephi = itm.Length;
                        itemA.Onwer = this;
                        this.items[x, y] = itemA;
                    }
                }
                // This runs only after the whole group is placed, because each Next needs its
                // successor's final X and Y. With a group of 4, element 0 points to 1, 1 to 2, 2
                // to 3 and 3 back to 0.
                for (k = 0; k < itm.Length; k++)
                {
                    nextX = k + 1;
                    if (nextX >= itm.Length) { nextX = 0; }
                    itemA = itm[k];
                    itemB = itm[nextX];
                    S = ZENTANOR.DotNetDll.SerializerHelper.SerializeObject(new Int32[] { itemB.X, itemB.Y });
                    itemA.Next = S;
                }
            }

            return Results.Success;
        }

        /// <summary>
        /// 对Matrix的Session的验证
        /// </summary>
        public Results Validate(IAuthenProxy session, VersionInfo versionInfo)
        {
            if (session == null) { return Results.Error; }

            Int32 i = 0;
            Int32 j = 0;
            // Re-rolls until the start cell is not (0, 0). Two separately seeded generators pick
            // the column and the row.
            while (i == 0 && j == 0)
            {
                Guid g = Guid.NewGuid();
                Random r = new Random(g.GetHashCode());
                Random r1 = new Random((Guid.NewGuid()).GetHashCode());
                i = r.Next(0, this.W - 1);
                j = r1.Next(0, this.H - 1);
            }
            MatrixElement item = this.GetItem(i, j);
            MatrixElement target = item;

            if (item == null) { return Results.Error; }

            Int32[] vs;

            Int32 x, y;
            Int32 count = 0;
            // Each pass decodes the current element's Next into a coordinate pair. Anything that
            // fails to deserialize or is not exactly two integers ends the check with Error.
            while (true)
            {
                String v = item.Next;
                vs = null;
                try
                {
                    vs = SerializerHelper.DeSerializeObject(v) as Int32[];
                }
                catch (Exception e)
                {
                    String msg = e.Message; msg = null;
                    vs = null;
                }

                if (vs == null || vs.Length != 2)
                {
                    return Results.Error;
                }
                x = vs[0];
                y = vs[1];

                item = this.GetItem(x, y);



                // Coming back to the start element means the ring is intact. Only then does the
                // proxy's own Validate decide between Success and Failed.
                if (ReferenceEquals(item, target) == true)
                {
                    Boolean check = session.Validate(versionInfo);

                    if (check)
                    {
                        return Results.Success;
                    }
                    else
                    {
                        return Results.Failed;
                    }
                }
                else
                {
                    // Caps the walk: the fourteenth step that does not return to the start yields
                    // Failed.
                    count++;
                    if (count > 13) { return Results.Failed; }
                }
            }
        }

    }
}
