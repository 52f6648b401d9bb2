/*
 * Holds one text style name, which the constructor sets to an empty string through Initialize.
 */
namespace Zentanor.T3ptEntityData.Data.Par
{
    /// <summary>
    /// 文字样式参数（该结构体作为TDbFigureParam的参数项之一）。
    /// </summary>
    public class TDbFigureTextStyle
    {

        public TDbFigureTextStyle()
        {
            Initialize();
        }

        public void Initialize()
        {
            mTextStyleName = "";
        }


        // 文本样式名称, 唯一
        public string mTextStyleName { get; set; }
    };
}
