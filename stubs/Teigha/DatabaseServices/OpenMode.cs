// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: how an object is opened. The callers only read.
namespace Teigha.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
    }
}
