/*
 * Pulls drawing entities from three layer groups through the DWG wrapper and recreates each one
 * with the detail line style: beams first, then columns, then walls. Each group gets its own
 * progress form sized to that group's entity count, and the shared cancel flag is checked before
 * every entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.TsptEntityData.DatabaseServices;
using ZENTANOR.TsptInterfaceWrap;

namespace ZENTANOR.TsptToRevit {
    public class WpjDataProcess : TsptBaseDeal {
        public WpjDataProcess(DwgMgdbWrapp wrappDwg, ExternalDataWrapper wrappRvt)
            : base(wrappDwg, wrappRvt) {
        }

        public List<TddEntity> GetBeamPjData() {
            return dwgWrapp.GetTddEntityLayer("21000");
        }
        public List<TddEntity> GetColumnPjData() {
            // Columns come from two layers, so the list overload of the layer query is used.
            List<string> layerSet = new List<string>();
            layerSet.Add("22000");
            layerSet.Add("28000");
            return dwgWrapp.GetTddEntityLayer(layerSet);
        }
        public List<TddEntity> GetWallPjData() {
            return dwgWrapp.GetTddEntityLayer("24000");
        }
        public void CreatePjData() {
            List<TddEntity> tepSet = this.GetBeamPjData();
            NewProgressForm(tepSet.Count, "正在生成梁的配筋数据...");
            foreach (TddEntity tep in tepSet) {
                // Cancelling returns at once, so the later passes are skipped as well as the rest
                // of the beams.
                if (m_Cancel) {
                    return;
                }
                m_ProgressForm.UpdateProgressBar();
                CreatTddEntity(tep, null, LineStyle.DETAIL);
            }

            tepSet = this.GetColumnPjData();
            NewProgressForm(tepSet.Count, "正在生成柱的配筋数据...");
            foreach (TddEntity tep in tepSet) {
                if (m_Cancel) {
                    return;
                }
                // The bar advances before the entity is created, so it counts entities started
                // rather than finished.
                m_ProgressForm.UpdateProgressBar();
                CreatTddEntity(tep, null, LineStyle.DETAIL);
            }

            tepSet = this.GetWallPjData();
            NewProgressForm(tepSet.Count, "正在生成墙的配筋数据...");
            foreach (TddEntity tep in tepSet) {
                if (m_Cancel) {
                    return;
                }
                m_ProgressForm.UpdateProgressBar();
                CreatTddEntity(tep, null, LineStyle.DETAIL);
            }
        }
    }
}
