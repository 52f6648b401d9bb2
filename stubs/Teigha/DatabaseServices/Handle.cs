// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the handle that names an object for good in its drawing
// file; its text is the hexadecimal form the file writes.
namespace Teigha.DatabaseServices
{
    public struct Handle
    {
        private readonly long m_value;

        public Handle(long value)
        {
            m_value = value;
        }

        public long Value { get { return m_value; } }

        public override string ToString()
        {
            return m_value.ToString("X");
        }
    }
}
