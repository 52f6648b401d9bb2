/*
 * Holds one point in four coordinate spaces (screen, client, model and Graph) and lets it be
 * walked as a node of the PointMappedSet that owns it. The First, Last, Prev and Next links are
 * not stored but computed from the owner's list on each access, so they follow any change to that
 * set, and each returns null when the point has no owner or the set is empty.
 */
using System.Drawing;
using ZENTANOR.DotNetDll;
namespace ZENTANOR.RevitBaseDll.Hooks
{
    public class PointMapped : ILinked<PointMapped>
    {
        public PointMapped()
        {
            // All four start as PointF.Empty, which is (0,0), so an unset coordinate cannot be
            // told apart from a real origin point.
            Screen = PointF.Empty;
            Client = PointF.Empty;
            Model = PointF.Empty;
            Graph = PointF.Empty;
        }
        /// <summary>
        /// 屏幕坐标点
        /// </summary>
        public System.Drawing.PointF Screen {get;set;}
        /// <summary>
        /// 客户端坐标点
        /// </summary>
        public System.Drawing.PointF Client { get; set; }
        /// <summary>
        /// 模型坐标点
        /// </summary>
        public System.Drawing.PointF Model { get; set; }
        public System.Drawing.PointF Graph { get; set; }
        public System.Drawing.PointF Current
        {
            get
            {
                // Each access reads the live mouse position through Win32 GetCursorPos in screen
                // coordinates; it is not stored and does not depend on the other properties.
                Win32APIMethod.POINTAPI point = new Win32APIMethod.POINTAPI();
                Win32APIMethod.GetCursorPos(ref point);
                return point.ToPointF();
            }
        }

        #region 定义双向链表
        /// <summary>
        /// When this is null, every navigation property below returns null.
        /// </summary>
        internal PointMappedSet OwnerSet { get; set; }

        public PointMapped First
        {
            get
            {
                if (OwnerSet == null || OwnerSet.Count <= 0)
                    return null;
                return OwnerSet[0];
            }
        }
        public PointMapped Last
        {
            get
            {
                if (OwnerSet == null || OwnerSet.Count <= 0)
                    return null;
                int count = OwnerSet.Count;
                return OwnerSet[count - 1];
            }
        }

        public PointMapped Prev
        {
            get
            {
                if (OwnerSet == null || OwnerSet.Count <= 0)
                    return null;
                // IndexOf searches the set, so each Prev or Next access costs time linear in the
                // set's size; the first element, or any index below one, gives null.
                int index = OwnerSet.IndexOf(this);
                if (index > 0)
                    return OwnerSet[index - 1];
                return null;
            }
        }

        public PointMapped Next
        {
            get
            {
                if (OwnerSet == null || OwnerSet.Count <= 0)
                    return null;
                int index = OwnerSet.IndexOf(this);
                // The last element, or any index below zero, gives null.
                if (index >= 0 && index < OwnerSet.Count - 1)
                    return OwnerSet[index + 1];
                return null;
            }
        }
        #endregion
    }
}
