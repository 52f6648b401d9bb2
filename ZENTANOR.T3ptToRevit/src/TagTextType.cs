/*
 * Looks up one text note type once at construction, using the RevitUtils.GetZENTANORFontName font
 * with values 3 and 0.7. It returns that id for every tag style, or InvalidElementId when no type
 * was found.
 */
using Autodesk.Revit.DB;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit
{
    public class TagTextType
    {

        private ExternalDataWrapper m_wrapper;

        private ElementId m_ElementId;

        public TagTextType(ExternalDataWrapper wrapper)
        {
            this.m_wrapper = wrapper;
            TextNoteType txtNoteType = m_wrapper.Doc
                .GetTextNodeType(RevitUtils.GetZENTANORFontName(), 3d, 0.7);
            this.m_ElementId = null == txtNoteType ? ElementId.InvalidElementId : txtNoteType.Id;
        }

        public ElementId GetTextTypeId(TsptTagStyle style)
        {
            return m_ElementId;

        }

    }
}
