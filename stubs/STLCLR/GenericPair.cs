// Small working replacement of the .NET Framework's STL/CLR library, written from the project's
// callers (part ZENTANOR.Room): a pair of two values.
namespace Microsoft.VisualC.StlClr
{
    /// <summary>Two values kept together.</summary>
    public class GenericPair<TValue1, TValue2>
    {
        public TValue1 first;
        public TValue2 second;

        public GenericPair(TValue1 val1, TValue2 val2)
        {
            first = val1;
            second = val2;
        }
    }
}
