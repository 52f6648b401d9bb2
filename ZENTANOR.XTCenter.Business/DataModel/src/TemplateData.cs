using Castle.ActiveRecord;
using ZENTANOR.XTManage.Common;

namespace ZENTANOR.XTCenter.DataModel
{
    /// <summary>
    /// Maps Proj_Template_Tb: a document template that template nodes point at.
    /// </summary>
    [ActiveRecord("Proj_Template_Tb")]
    public class TemplateData : ZentanorRecordBase<TemplateData>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "Template_ID")]
        public string Template_ID { get; set; }
    }

    /// <summary>
    /// Maps Proj_TemplateNode_Tb: a node of the folder template tree, with the document template
    /// (Template_ID) it uses, loaded with the node.
    /// </summary>
    [ActiveRecord("Proj_TemplateNode_Tb")]
    public class TemplateNodeData : ZentanorRecordBase<TemplateNodeData>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "TNode_ID")]
        public string TNode_ID { get; set; }

        [BelongsTo("Template_ID", Lazy = FetchWhen.Immediate, NotFoundBehaviour = NotFoundBehaviour.Ignore)]
        public TemplateData TemplateData { get; set; }
    }
}
