namespace Zentanor.T3ptEntityData.DCPData.Ofcep_Db_Post
{
    // 因主构件类型与钢筋截面类型，同意结构类型中不同截面表示的结构类型 这两种类型特此保留（这决不是一个好的重复）
    ///   有个gloalparameter.cs 里面有此类型的常量组。
    ///   截面类型的结构类型     28----格构梁                 58----带有加腋格构梁     59----变截面格构梁
    ///   主构件类型的结构类型  描述同上
    public class TDb_K_CompositeStruct2<T1, T2>
    {
        /// <summary>
        /// The generic pair holds the sub type in T1 and the main type in T2. Unset value-type
        /// arguments read as their default.
        /// </summary>
        public T1 mSubType;            // 小类型
        public T2 mMainType;            // 类型
    }

} // namespace
