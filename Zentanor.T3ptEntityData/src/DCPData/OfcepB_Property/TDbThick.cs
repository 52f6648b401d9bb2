namespace Zentanor.T3ptEntityData.DCPData.OfcepB_Property
{
    /// <summary>
    /// Ofcep 总体参数 [厚度]
    /// </summary>
    public class TDbThick
    {
        /// <summary>
        /// 厚度名称
        /// </summary>
        public string mName;
        /// <summary>
        /// 厚度数值
        /// </summary>
        public double mThick;


        public TDbThick()
        {
            Init();
        }

        /// <summary>
        /// Only the name is reset to empty. mThick keeps its value and is 0.0 only on a new
        /// instance.
        /// </summary>
        public void Init()
        {
            mName = "";
        }
    }
}
