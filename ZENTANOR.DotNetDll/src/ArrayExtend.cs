/*
 * Extension that treats a null array or one with no elements as empty.
 */
namespace ZENTANOR.DotNetDll
{
    using System;
    using System.Runtime.CompilerServices;

    public static class ArrayExtend
    {
        public static bool IsEmpty(this Array array)
        {
            return ((array == null) || (array.Length <= 0));
        }
    }
}
