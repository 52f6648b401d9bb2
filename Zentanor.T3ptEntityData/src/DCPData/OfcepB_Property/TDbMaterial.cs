using System;

namespace Zentanor.T3ptEntityData.DCPData.OfcepB_Property
{
    /// <summary>
    /// Ofcep 钢材
    /// </summary>
    public class TDbMaterialSteel
    {
        /// <summary>
        /// 码名称
        /// </summary>
        public string mCodeName;
        /// <summary>
        /// 钢材等级
        /// </summary>
        public string MatlName;

        public TDbMaterialSteel()
        {
            Init();
        }

        /// <summary>
        /// Both names are left null on a new instance, so readers must allow for null.
        /// </summary>
        public void Init()
        {
        }
    }
  

    /// <summary>
    /// Ofcep 砼
    /// </summary>
    public class TDbMaterialConCrete
    {
        /// <summary>
        /// 码名称
        /// </summary>
        public string mCodeName;
        /// <summary>
        /// 强度等级
        /// </summary>
        public string MatlName;

        public TDbMaterialConCrete()
        {
            Init();
        }

        public void Init()
        {
        }
    }


    /// <summary>
    /// Holds a steel entry and a concrete entry at once. Nothing in this class ties
    /// TDbMaterial.mType to which entry is filled.
    /// </summary>
    public class TDbMaterialAll
    {
        /// <summary>
        /// 钢材
        /// </summary>
        public TDbMaterialSteel mSteel;
        /// <summary>
        /// 砼
        /// </summary>
        public TDbMaterialConCrete mConCrete;


        public TDbMaterialAll()
        {
            Init();
        }

        public void Init()
        {
            mSteel = new TDbMaterialSteel();
            mConCrete = new TDbMaterialConCrete();
        }
    }





    /// <summary>
    /// Ofcep 材料
    /// </summary>
    public class TDbMaterial
    {
        /// <summary>
        /// 材料名称
        /// </summary>
        public string mName;
        /// <summary>
        /// 材料类型
        /// </summary>
        public Int32 mType;
        /// <summary>
        /// 材料数据
        /// </summary>
        public TDbMaterialAll mData;


        public TDbMaterial()
        {
            Init();
        }

        public void Init()
        {
            // Creates the whole chain, so mData.mSteel and mData.mConCrete are never null on a new
            // instance. Their names, and mName here, still are null.
            mData = new TDbMaterialAll();
        }
    }
}
