using System;
using Zentanor.T3ptEntityData.Ge;

namespace Zentanor.T3ptEntityData.DCPData.ZENTANOR_ZentanorDCP_Db_Warpper
{
	public class TDbPPointLoad
    {	
		public Int32 mLoadCaseId;				// 工况号
		public Int32 mPointId;					// 节点号 

        public double mXValue;				// 沿X方向荷载值 
        public double mYValue;				// 沿Y方向荷载值 
        public double mZValue;				// 沿Z方向荷载值 
        public double Mx;						// 绕X轴的力矩值 
        public double My;						// 绕Y轴的力矩值
        public double Mz;						// 绕Z轴的力矩值
    }

    ///集中力分为点荷载与根荷载，根荷载能唯一確定一个单元。如果是点，可能两个
    ///单元共点，不好确定单元，用点与他们进行运算效果并不好。
	public class TDbPMembLoad
    {	
		/// <summary>
		/// Keyed by member id, so the load lands on exactly one element. A point load keyed by node
		/// may sit on a node shared by two elements.
		/// </summary>
		public Int32 mLoadCaseId;				// 工况号
		public Int32 mMembId;					//构件号
		public double mX1;						// 分布长度系数1
		public double mX2;						// 分布长度系数2
		public double mX3;						// 分布长度系数3
		public double mX4;						// 分布长度系数4
		public double mQ1;						// 分布荷载值1
		public double mQ2;						// 分布荷载值2
		public double mQ3;						// 分布荷载值3
		public double mQ4;						// 分布荷载值4
		public Int64 mLoadType;		// 荷载类型
                                          //EOcLoad::EDBQLT_UNIVERSAL   表示均匀力 qDism
                                          //EOcLoad::EDBQLT_PARALLELS   表示部分均匀力 qDism
                                          //EOcLoad::EDBQLT_UNIVERSAL   表示坡度力 mQ1 到mQ3
		public Int64 mtype;			// 0 - 集中力 1 - 节点力;
    }

	/// <summary>
	/// 面荷载
	/// </summary>
	public class TDbPAreaLoad
	{
		public Int32 mLoadCaseId;				// 工况号
		public double mQ1;						// 荷载值1
		public double mQ2;						// 荷载值2
		public double mQ3;						// 荷载值3
		public double mQ4;						// 荷载值4
		public Int64 mELoadDirectionType;		// 荷载方向类型
		public Int64 mAreaLoadType;			// 面荷载类型
	}

  /// <summary>
	/// 此类数据或将废弃不用,计算类不在用此类型
	/// 但群荷载仍在使用可以
	/// </summary>
	public class TDbPLoadList
	{
		 public TDbPLoadList()
        {  
				// Both members are allocated here, so they are non-null after construction.
				// mLoadPara is fixed at 8 slots, so a load with more parameters does not fit this
				// class.
				mloadDri = new TDbVector3();
				mLoadPara = new double[ 8 ];
        }

        /// <summary>
		///  结构荷载加入工况时，用Structqi_Mainsetsge对象的KeyID与结构荷载的Struct_Mainsetsge对象的KeyID比较
		///  相同则工况分组中设置结构荷载，不开成对象。用tzdata指针指 mLoadPara的数据
		/// </summary>
		public Int32 mLoadId;			//结构荷载id/ 工况加载LOAD时生成 
		/// <summary>
		///  如果是新荷载id
		///  节点荷载 表示节点号；
		///	 单元荷载 表示单元号；
		///	 面荷载记录单个面号
		///	 线荷载用一个记录面号，一个记录线号
		///	 风荷载记录 构件id
		///	 地址荷载 应用到单个地址点
		/// </summary>
		public Int32 mObjectID;		//工况树上的添加在墙上的荷载，应该是对应墙构件的ID，绘图自动生成ID需标记，在块中是局部坐标系节点编号（需标记）
		/// <summary>
		/// This flag decides how mObjectID is read. When it is true, the object meanings listed for
		/// a new load id apply.
		/// </summary>
		public bool mNewLoadID;		// 新加载荷载 true 为新 false 为 graph
		// 地址 BOBS中加载说画 (参数地址需要重载吗，是不是不在存储) 数据需要整理
		// 线段 nEndNode(集中位置相对要素起点的距离 )分布位置在Data，，并且 受力方向在集合中加百分比
		// 面 这个利用ObjectID， 内部单元自己添加 负值？ 因为现要素房间数据都是无用的
		public double mOffset;		// 相对偏移量 1/ n 地址 
		public TDbVector3 mloadDri;		// 受力方向
		public Int64 mDricType;		// 受力方向类型
		public double[] mLoadPara;		// 结构荷载参数（不超过8个参数的结构荷载适用）
	}
}
