/*
 * Builds a column foot cushion board from one split text record, reading id, type, thickness,
 * material, height, length and two end cuts by fixed field position.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.T3ptToRevit;

namespace ZENTANOR.T3ptToRevit
{ /// <summary>
  /// 柱巴垫
  /// </summary>
    public class ColumnFootCushion : JointBoard
    {
        /// <summary>
        /// 高度
        /// </summary>
        public double Height { get; set; }
        /// <summary>
        /// 长度
        /// </summary>
        public double Length { get; set; }
        /// <summary>
        /// 修角
        ///    1      2      3      4      5      6      7                8
        /// left_补偿	left_上	left_下	left_内上角	left_内下角	left_外上角	left_外下角 left_外补偿
        /// </summary>
        public SBeamEndCut UpperLeftCut { get; set; }
        /// <summary>
        /// 修角
        ///    1      2      3      4      5      6      7               8
        /// right_补偿	right_上	right_下	right_内上角	right_内下角	right_外上角	right_外下角 right_外补偿
        /// </summary>
        public SBeamEndCut UpperRightCut { get; set; }

        public override JointBase NewData(string[] values, List<FileThickData> thickList)
        {
            ColumnFootCushion newBoard = new ColumnFootCushion();
            // Index 8 is the last field read, so at least nine fields are needed; a shorter row
            // returns a board with default values instead of throwing.
            if (values.Length > 8)
            {
                newBoard.Id = values[0].ToInt();
                newBoard.TypeId = GetTypeByStr(values[1]);
                // The board that SetThick returns replaces newBoard, so later fields are written
                // onto it.
                newBoard = SetThick(values[2], newBoard, thickList);
                newBoard = SetMat(values[3], newBoard);
                // Field 4 is skipped and never read here.
                newBoard.Height = values[5].ToDouble();
                newBoard.Length = values[6].ToDouble();
                newBoard.UpperLeftCut = GetNewBeamEndCut(values[7]);
                newBoard.UpperRightCut = GetNewBeamEndCut(values[8]);
            }
            return newBoard;
        }
    }
}
