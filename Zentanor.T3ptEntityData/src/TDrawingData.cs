using System;
using System.Collections.Generic;
using Zentanor.T3ptEntityData.Data.Figure.Geometry;
using Zentanor.T3ptEntityData.Data.Figure.Text;

namespace Zentanor.T3ptEntityData
{
    /// <summary>
    /// 图纸数据
    /// </summary>
    public class TDrawingData
    {
        /// <summary>
        /// 线
        /// </summary>
        private Dictionary<Int32, TDbLine> m_TLineMap = new Dictionary<int, TDbLine>();
        /// <summary>
        /// 线
        /// </summary>
        public Dictionary<Int32, TDbLine> TLineMap
        {
            // Returns the live dictionary, not a copy, so callers can add or remove entries
            // without going through AddLine.
            get { return m_TLineMap; }
        }
        /// <summary>
        /// 添加线
        /// </summary>
        /// <param name="intPtr">ID地址</param>
        /// <param name="line">线</param>
        public void AddLine(Int32 intPtr, TDbLine line)
        {
            // A duplicate ID replaces the stored line. The other Add methods keep the first entity
            // and silently drop the new one.
            if (!m_TLineMap.ContainsKey(intPtr))
            {
                m_TLineMap.Add(intPtr, line);
            }
            else
            {
                m_TLineMap[intPtr] = line;
            }
        }


        /// <summary>
        /// 多段线
        /// </summary>
        private Dictionary<Int32, TDbPolyLine> m_TPolyLineMap = new Dictionary<int, TDbPolyLine>();
        /// <summary>
        /// 多段线
        /// </summary>
        public Dictionary<Int32, TDbPolyLine> TPolyLineMap
        {
            get { return m_TPolyLineMap; }
        }
        /// <summary>
        /// 添加线
        /// </summary>
        /// <param name="intPtr">ID地址</param>
        /// <param name="line">线</param>
        public void AddPolyLine(Int32 intPtr, TDbPolyLine line)
        {
            // A duplicate ID is ignored: the first polyline stays and the new one is dropped,
            // unlike AddLine, which overwrites.
            if (!m_TPolyLineMap.ContainsKey(intPtr))
            {
                m_TPolyLineMap.Add(intPtr, line);
            }
        }

        /// <summary>
        /// 圆
        /// </summary>
        private Dictionary<Int32, TDbCircle> m_TCircleMap = new Dictionary<int, TDbCircle>();
        /// <summary>
        /// 圆
        /// </summary>
        public Dictionary<Int32, TDbCircle> TCircleMap
        {
            get { return m_TCircleMap; }
        }
        /// <summary>
        /// 添加圆
        /// </summary>
        /// <param name="intPtr">ID地址</param>
        /// <param name="line">圆</param>
        public void AddCircle(Int32 intPtr, TDbCircle line)
        {
            // Keeps the first circle stored under an ID. Later adds with the same ID are dropped
            // with no error.
            if (!m_TCircleMap.ContainsKey(intPtr))
            {
                m_TCircleMap.Add(intPtr, line);
            }
        }

        /// <summary>
        /// 弧线
        /// </summary>
        private Dictionary<Int32, TDbArc> m_TArcMap = new Dictionary<int, TDbArc>();
        /// <summary>
        /// 弧线
        /// </summary>
        public Dictionary<Int32, TDbArc> TArcMap
        {
            get { return m_TArcMap; }
        }
        /// <summary>
        /// 添加弧线
        /// </summary>
        /// <param name="intPtr">ID地址</param>
        /// <param name="line">弧线</param>
        public void AddArc(Int32 intPtr, TDbArc line)
        {
            // Keeps the first arc stored under an ID. Later adds with the same ID are dropped with
            // no error.
            if (!m_TArcMap.ContainsKey(intPtr))
            {
                m_TArcMap.Add(intPtr, line);
            }
        }

        /// <summary>
        /// 文本
        /// </summary>
        private Dictionary<Int32, TDbText> m_TTextMap = new Dictionary<int, TDbText>();
        /// <summary>
        /// 文本
        /// </summary>
        public Dictionary<Int32, TDbText> TTextMap
        {
            get { return m_TTextMap; }
        }
        /// <summary>
        /// 添加文本
        /// </summary>
        /// <param name="intPtr">ID地址</param>
        /// <param name="line">文本</param>
        public void AddText(Int32 intPtr, TDbText line)
        {
            // Keeps the first text stored under an ID. Later adds with the same ID are dropped
            // with no error.
            if (!m_TTextMap.ContainsKey(intPtr))
            {
                m_TTextMap.Add(intPtr, line);
            }
        }

        /// <summary>
        /// 标注
        /// </summary>
        private Dictionary<Int32, TDbIndex> m_TIndexMap = new Dictionary<int, TDbIndex>();
        /// <summary>
        /// 标注
        /// </summary>
        public Dictionary<Int32, TDbIndex> TIndexMap
        {
            get { return m_TIndexMap; }
        }
        /// <summary>
        /// 添加标注
        /// </summary>
        /// <param name="intPtr">ID地址</param>
        /// <param name="index">标注</param>
        public void AddIndex(Int32 intPtr, TDbIndex index)
        {
            // Keeps the first dimension stored under an ID. Later adds with the same ID are
            // dropped with no error.
            if (!m_TIndexMap.ContainsKey(intPtr))
            {
                m_TIndexMap.Add(intPtr, index);
            }
        }

        /// <summary>
        /// 引线
        /// </summary>
        private Dictionary<Int32, TDbLeader> m_TLeaderMap = new Dictionary<int, TDbLeader>();
        /// <summary>
        /// 引线
        /// </summary>
        public Dictionary<Int32, TDbLeader> TLeaderMap
        {
            get { return m_TLeaderMap; }
        }
        /// <summary>
        /// 添加引线
        /// </summary>
        /// <param name="intPtr">ID地址</param>
        /// <param name="leader">引线</param>
        public void AddLeader(Int32 intPtr, TDbLeader leader)
        {
            // Keeps the first leader stored under an ID. Later adds with the same ID are dropped
            // with no error.
            if (!m_TLeaderMap.ContainsKey(intPtr))
            {
                m_TLeaderMap.Add(intPtr, leader);
            }
        }
    }
}
