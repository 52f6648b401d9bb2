// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap: the run-time class of a drawing object, which the callers
// switch on by name (AcDbLine, AcDbText, ...; the subclass names of the DXF format).
namespace Teigha.Runtime
{
    public class RXClass
    {
        public RXClass(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
