/*
 * Holds one drawing operation: a draw type, its argument array without the Graphics object, an
 * optional group number and a free Tag. Instances come from the constructors or from the Create
 * helpers, whose params form lets arguments be passed inline. Dispose releases the Image held as
 * the first argument of a DrawImage entry and then clears the entry. The finalizer calls the same
 * Dispose.
 */
using System;
using System.Drawing;

namespace ZENTANOR.DotNetDll.Drawing
{
    /// <summary>
    /// 图形描绘信息
    /// </summary>
    [Serializable]
    public class GraphicsDrawInfo : IDisposable
    {
        #region 构造函数

        /// <summary>
        /// 图形描绘信息构造函数
        /// </summary>
        /// <param name="drawType">描绘类型</param>
        /// <param name="drawParams">描绘传递参数,不含Graphics参数</param>
        public GraphicsDrawInfo(GraphicsDrawTypes drawType, object[] drawParams)
        {
            // Without a group id, the entry falls into group 0.
            this.GroupId = 0;
            this.DrawType = drawType;
            this.DrawParams = drawParams;
        }

        /// <summary>
        /// 图形描绘信息构造函数
        /// </summary>
        /// <param name="groupId">组Id</param>
        /// <param name="drawType">描绘类型</param>
        /// <param name="drawParams">描绘传递参数,不含Graphics参数</param>
        public GraphicsDrawInfo(int groupId, GraphicsDrawTypes drawType, object[] drawParams)
        {
            this.GroupId = groupId;
            this.DrawType = drawType;
            this.DrawParams = drawParams;
        }

        #endregion

        public static GraphicsDrawInfo Create(GraphicsDrawTypes drawType, params object[] drawParams)
        {
            // For example, Create(GraphicsDrawTypes.DrawImage, img) yields a DrawParams array of
            // length 1 holding img, which is the slot Dispose later checks.
            return new GraphicsDrawInfo(drawType, drawParams);
        }

        /// <param name="groupId">组Id</param>
        /// <param name="drawType">描绘类型</param>
        /// <param name="drawParams">描绘传递参数,不含Graphics参数</param>
        public static GraphicsDrawInfo Create(int groupId, GraphicsDrawTypes drawType, params object[] drawParams)
        {
            return new GraphicsDrawInfo(groupId, drawType, drawParams);
        }

        /// <summary>
        /// 组别
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// 图形描绘类型
        /// </summary>
        public GraphicsDrawTypes DrawType { get; set; }

        /// <summary>
        /// 图形描绘传递参数
        /// </summary>
        public object[] DrawParams { get; set; }

        /// <summary>
        /// 描绘信息Tag
        /// </summary>
        public Object Tag { get; set; }

        public void Dispose()
        {
            // 图像需要释放内存
            if (DrawType != GraphicsDrawTypes.None
                && DrawParams != null
                && DrawParams.Length > 0)
            {
                // 图像
                if (DrawType == GraphicsDrawTypes.DrawImage)
                {
                    // The as cast yields null when the first argument is not an Image, so entries
                    // without an image are not disposed.
                    Image img = DrawParams[0] as Image;
                    try
                    {
                        if (img != null) img.Dispose(); // 释放内存
                    }
                    catch
                    {
                        // NOTE: 关闭会引起掉程序的错误
                    }
                }

                // Resetting the type to None and the parameters to null makes later Dispose calls
                // skip all work.
                this.DrawType = GraphicsDrawTypes.None;
                this.DrawParams = null;
            }
        }

        /// <summary>
        /// 终结处理
        /// </summary>
        ~GraphicsDrawInfo()
        {
            // Because finalization runs the same Dispose, an image still held by an undisposed
            // DrawImage entry is released when the entry is collected.
            this.Dispose();
        }
    }
}
