/*
 * Holds an element's integer id, its level id and the integer ids of its nodes.
 */
using System.Collections.Generic;

namespace ZENTANOR.RevitBaseDll.BIMData
{
    public class DcpElement
    {
        public int Id { get; set; }

        public int LevelId { get; set; }

        public List<int> NodeIds { get; set; }     
    }
}
