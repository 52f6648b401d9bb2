/*
 * Compares two byte arrays element by element, treating two nulls as equal and exactly one null as
 * unequal.
 */
namespace ZENTANOR.DotNetDll.Security2
{
    public static class Helper
    {
        /// <summary>
        /// 比较两个字节数组是否相同
        /// </summary>
        /// <param name="buffer1"></param>
        /// <param name="buffer2"></param>
        /// <returns></returns>
        public static bool IsEquals(byte[] buffer1, byte[] buffer2)
        {
            if (buffer1 == null || buffer2 == null)
            {
                if (buffer1 == null && buffer2 == null) return true;
                return false;
            }
            // Checking length first keeps the loop index inside buffer2; arrays of lengths 3 and 4
            // return false here.
            if (buffer1.Length != buffer2.Length)
                return false;
            for (int i = 0; (i < buffer1.Length); i++)
                if (buffer1[i] != buffer2[i])
                    return false;
            return true;
        }
    }
}
