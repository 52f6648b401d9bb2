/*
 * Builds a drafting view holding a column detail table, with one cell per distinct structural
 * column laid out in a grid sized from a dialog. Each cell is a framed box with four text rows at
 * the bottom and a section drawing above them. The section is made from a detail family,
 * dimensions and line rebar, plus a ratio annotation; all ratio annotations are hidden once every
 * cell exists. m_columnInfo, m_gjWidth and m_gjHeight are set per cell in the loop before GetValue
 * and CreateHookRebar read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll.BIMData;
using ZENTANOR.RevitBaseDll.Extends;
using View = Autodesk.Revit.DB.View;

namespace ZENTANOR.TsptToRevit.Column
{
	
	internal class ColumnDetailSheet
	{
		ExternalDataWrapper wrapper;
		/// <summary>
		/// The constructor derives ratio = 20/100 = 0.2, which gives text rows 160 high and a cell
		/// height of 2300.
		/// </summary>
		int m_Scale = 20;
		double ratio = 1.0;
		double m_gjHeight = 2500;
		double m_gjWidth = 2500;
		double height = 800;
		double boxHeight = 11500;
		FamilySymbol m_ratioFamilySymbol;
		ColumnInfo m_columnInfo;
		List<ElementId> m_ratioElementIds = new List<ElementId>();
		
		public ColumnDetailSheet(ExternalDataWrapper wrapper)
		{
			this.wrapper=wrapper;
			ratio = m_Scale/100.0;
			height = 800 * ratio;
			boxHeight *= ratio;
		}
		
		/// <summary>
		/// Loaded on first access and then cached, so every ratio annotation uses one symbol.
		/// </summary>
		public FamilySymbol RatioFamilySymbol
		{
			get
			{
				if(m_ratioFamilySymbol == null){
					string path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\配筋率配箍率.rfa");
					Dictionary<string,object> dict = new Dictionary<string,object>();
					m_ratioFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(path,BuiltInCategory.OST_GenericAnnotation,dict);
				}
				return m_ratioFamilySymbol;
			}
		}
		
		/// <summary>
		/// The view is created before the dialog opens; if the dialog is not confirmed, this
		/// returns null.
		/// </summary>
		public ViewDrafting ViewDrafting()
		{
			ViewDrafting view = wrapper.DocCreater.NewViewDrafting();
			view.Name = "柱详图" + DateTime.Now.ToString("yyyyMMddhhmmss");
			view.Scale = m_Scale;

			ElementCategoryFilter colsFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralColumns);
			var cols = wrapper.Doc.FilterElements<FamilyInstance>(colsFilter);
			Regex regexNum = new Regex(@"\d+");
			// Columns that share number, serial and floor collapse to their first instance.
			// Entries whose No has no digits are dropped, and the rest are sorted by LevelNo and
			// then by the first digit run of No.
			var colList = cols.GroupBy(f=>{
					string key = f.GetParameterString("柱编号")+"-"+f.GetParameterString("柱序号")+"-";
					DcpLevel level = DcpDataWrap.GetDcpLevel(f);
					if(level != null){
						key += level.FloorNo;
					}
					return key;
				})
				.Select(t=>new ColumnInfo(t.FirstOrDefault())).Where(t=>regexNum.Match(t.No).Value!="")
				.OrderBy(t=>Convert.ToInt32(t.LevelNo)).ThenBy(t=>Convert.ToInt32(regexNum.Match(t.No).Value ?? ""))
				.ToList();
			
			XYZ origin = XYZ.Zero;
			double width = 7100 * ratio;
			double l = 800 * ratio;
			double w = 1500 * ratio;
			int maxCount = colList.Count;
			DetailSheetSet autoSet = new DetailSheetSet(maxCount);
			
			if(DialogResult.OK == autoSet.ShowDialog())
			{
				int col = autoSet.Col;
				int row = autoSet.Row;
				
				List<string> headers = new List<string>(){"编号","标高","纵筋","箍筋"};

				// Rows fill from the top. With row=2 and col=3, i=1 takes list entries 0-2 at
				// y=boxHeight, and i=0 takes entries 3-5 at y=0. Indices past the end of the list
				// leave their cells empty.
				for(int i=row-1;i>=0;i--){
					for(int j=0;j<col;j++){
						int listIndex = (row-1-i)*col+j;
						if(listIndex >= 0 && listIndex < maxCount){
							m_columnInfo = colList[listIndex];
							if(string.IsNullOrEmpty(m_columnInfo.No)){
								continue;
							}

							// Multiplied by m_Scale/20, which is 1 at the default scale. GetValue
							// uses these values to position the section.
							m_gjWidth = m_columnInfo.B.ConvertFromAPI() * m_Scale / 20;
							m_gjHeight = m_columnInfo.H.ConvertFromAPI() * m_Scale / 20;
							
							List<string> data = DealData(m_columnInfo);
							XYZ middleOrigin = origin.AddX(width * j).AddY(boxHeight*i);

							GetValue(view,middleOrigin, width, data);

							// fNum centres the section vertically in the space above the four text
							// rows. yNum is half the spare width plus half the section width, so
							// rebarPoint lands at the section's centre.
							double fNum = (boxHeight - height * 4 - m_gjHeight) / 2;
							double yNum = (width-m_gjWidth)/2 +m_gjWidth/2;
							XYZ rebarPoint = middleOrigin.AddY(boxHeight - fNum - m_gjHeight/2).AddX(yNum);
							
							CreateRebar rebar = new CreateRebar(m_columnInfo,wrapper,view,rebarPoint);
							rebar.CreateLineRebar(1.0, false);
							
							XYZ ratioOrigin = origin.AddX(width*(j+1)-200).AddY(boxHeight*i+150 + 4*height).ConvertToAPI();
							FamilyInstance ratioIns = wrapper.DocCreater.NewFamilyInstance(ratioOrigin, RatioFamilySymbol, view);
							ratioIns.SetParameter("配筋率",(m_columnInfo.GetColumnRebarRadte()*100)+"%");
							ratioIns.SetParameter("配箍率",(m_columnInfo.GetColumnHoopRadte()*100)+"%");
							m_ratioElementIds.Add(ratioIns.Id);
						}
					}
					// Each grid row gets a header cell of width w left of x=0, holding the four
					// row labels and a section caption in the space above them.
					GetValue(view,origin.AddX(-w).AddY(boxHeight * i),w,headers);
					CreateText("截面",w,boxHeight-4*l,origin.AddX(-w).AddY(boxHeight*(i+1)).ConvertToAPI(),view,false);
				}
				
				view.HideElements(m_ratioElementIds);
				
				// Draws a title band l high across the top of the grid, spanning from the header
				// column to the last cell.
				XYZ begin = origin.AddY(row * boxHeight).AddX(-w).ConvertToAPI();
				XYZ end = begin.AddX((col*width + w).ConvertToAPI());
				XYZ endv = begin.AddY(l.ConvertToAPI());
				XYZ endh = end.AddY(l.ConvertToAPI());
				CurveArray datas = new CurveArray();
				datas.Append(begin.NewLine(end));
				datas.Append(end.NewLine(endh));
				datas.Append(endh.NewLine(endv));
				datas.Append(endv.NewLine(begin));
				wrapper.DocCreater.NewDetailCurveArray(view,datas);
				
				CreateText("柱详表",col*width,l,endv,view,false);
				return view;
			}
			return null;
		}
		
		/// <summary>
		/// Passes the current section size and the corner and side bar notes as parameter values
		/// when loading the family.
		/// </summary>
		private void CreateHookRebar(View view, XYZ origin){
			string path = Path.Combine(AppBaseInfo.AppRunPath, @"ZentanorFamily\结构施工图\墙柱钢筋\框架柱详图.rfa");
			Dictionary<string,object> dict = new Dictionary<string,object>();
			FamilySymbol loadFamilySymbol;
			dict.Add("柱B边长",m_gjWidth);
			dict.Add("柱H边长",m_gjHeight);
			dict.Add("角筋注释",m_columnInfo.ConnerRebar);
			dict.Add("纵筋B边注释",m_columnInfo.BMidRebar);
			dict.Add("纵筋H边注释",m_columnInfo.HMidRebar);
			loadFamilySymbol = wrapper.Doc.LoadFamilySymbolExt(path,BuiltInCategory.OST_DetailComponents,dict);
			XYZ origin2 = origin.ConvertToAPI();
			wrapper.DocCreater.NewFamilyInstance(origin2, loadFamilySymbol, view);
		}
		
		private List<string> DealData(ColumnInfo dr)
		{
			// GetValue writes entries 0-3 of this list, top row first.
			List<string> list = new List<string>(){
				dr.No,dr.Elevation,
				dr.ConnerRebar+"+"+MergeLineRebar(dr.BMidRebar+"+"+dr.HMidRebar),dr.HRebar,dr.HoopRebar
			};
			return list;
		}
		
		/// <summary>
		/// Each +-separated part is read as a count, a marker from the private-use range, then a
		/// diameter. Parts with the same marker and diameter are summed, and each total is doubled.
		/// E.g. with marker g, "2g20+3g20" gives "10g20". A part without a marker becomes an empty
		/// key with count 0. The leading "+" left by the aggregate is removed.
		/// </summary>
		public string MergeLineRebar(string strRebar)
		{
			string[] rebars = strRebar.Split('+');
			Regex regex = new Regex(@"[\uE530-\uE533]");
			Regex regexRebarChar = new Regex(@"[\uE530-\uE533]");

			string resultRebar = rebars.Select(s=>{
				string[] strs=regex.Split(s);
				if(strs.Length>1){
					string rChar = regexRebarChar.Match(s).Value;
					int count = int.Parse(strs[0]);
					double diameter = double.Parse(strs[1]);
					return new KeyCount<string, int>(rChar+diameter,count);
				}
				return new KeyCount<string, int>("",0);
			}).GroupBy(t=>t.key).Select(t=>new KeyCount<string, int>(t.Key,t.Sum(v=>v.count)))
				.Aggregate("",(test,s)=>test+"+"+(s.count*2)+s.key).Remove(0,1);
			return resultRebar;
		}
		
		private void GetValue(ViewDrafting view, XYZ origin, double width, List<string> text)
		{
			XYZ point2 = origin.ConvertToAPI();
			XYZ point3 = origin.AddX(width).ConvertToAPI();
			XYZ point4 = origin.AddX(width).AddY(boxHeight).ConvertToAPI();
			XYZ point1 = origin.AddY(boxHeight).ConvertToAPI();
			
			CurveArray curveArray = new CurveArray();
			curveArray.Append(point2.NewLine(point3));
			curveArray.Append(point3.NewLine(point4));
			curveArray.Append(point4.NewLine(point1));
			curveArray.Append(point1.NewLine(point2));
			wrapper.DocCreater.NewDetailCurveArray(view, curveArray);
			// The line for row i lies at i*height and that row receives text[4-i], so text[0]
			// fills the top row.
			for (int i = 1; i <= 4; i++) {
				XYZ yLine = origin.AddY(i * height).ConvertToAPI();
				Line yLine2 = yLine.NewLine(yLine.AddX(width.ConvertToAPI()));
				wrapper.DocCreater.NewDetailCurve(view,yLine2);
				CreateText(text[4-i],width,height,yLine,view,false);
			}

			// The section drawing is added only when the section is narrower than the cell. Its
			// family is placed at the section's lower-left corner. Two half-width dimensions then
			// run 120 below it, and two half-height dimensions run 120 to its right, starting from
			// the section's bottom.
			if(width > m_gjWidth){
				double fNum = (boxHeight - height * 4 - m_gjHeight) / 2;
				double yNum = (width-m_gjWidth)/2;
				XYZ textNum = origin.AddY(boxHeight - fNum - m_gjHeight).AddX(yNum);
				
				CreateHookRebar(view,textNum);
				
				textNum = textNum.AddY(-120);
				ColumnUtils.CreateRandomDim(textNum.ConvertToAPI().NewLine(textNum.AddX(m_gjWidth / 2).ConvertToAPI()), textNum.ConvertToAPI(), view,wrapper);
				textNum = textNum.AddX(m_gjWidth/2);
				ColumnUtils.CreateRandomDim(textNum.ConvertToAPI().NewLine(textNum.AddX(m_gjWidth / 2).ConvertToAPI()), textNum.ConvertToAPI(), view,wrapper);
				
				textNum = textNum.Add(new XYZ(m_gjWidth/2+120,120,0));
				ColumnUtils.CreateRandomDim(textNum.ConvertToAPI().NewLine(textNum.AddY(m_gjHeight / 2).ConvertToAPI()), textNum.ConvertToAPI(), view,wrapper);
				textNum = textNum.AddY(m_gjHeight/2);
				ColumnUtils.CreateRandomDim(textNum.ConvertToAPI().NewLine(textNum.AddY(m_gjHeight / 2).ConvertToAPI()), textNum.ConvertToAPI(), view,wrapper);
			}
		}
		
		private void CreateText(string str, double width,double height, XYZ origin, ViewDrafting sheet,bool isDeal = true)
		{
			byte[] combl = Encoding.Default.GetBytes(str);
			// The estimated text width is 0.7 of 3.5*m_Scale/1.7 (about 41.2 at scale 20), times
			// GetCount of the Encoding.Default bytes. The text is centred horizontally and moved
			// down by two thirds of the spare height, e.g. (160-41.2)*2/3 ≈ 79.2.
			double textLenPix = 3.5 * m_Scale / 1.7;
			double length = (textLenPix * 0.7) * combl.GetCount();
			double textPix = ((width - length) / 2).ConvertToAPI();
			double textPixNum = (height - textLenPix) * 2 / 3;
			
			if(isDeal){
				origin = origin.AddY(-textPixNum).ConvertToAPI();
			}
			origin = origin.AddX(textPix).AddY(-(textPixNum.ConvertToAPI()));
			double length2 = length.ConvertToAPI();
			wrapper.DocCreater.NewTextNote(sheet, origin,sheet.RightDirection,
			                                                                                 sheet.UpDirection, length2, TextAlignFlags.TEF_ALIGN_BOTTOM, str);
		}
	}
}
