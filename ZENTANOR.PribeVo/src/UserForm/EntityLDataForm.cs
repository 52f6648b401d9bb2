/*
 * Builds a rebar summary table from project rows, keyed by a flag derived from rebar grade and
 * diameter, and shows it as a grid. InitViewer can be called several times with IsEnd false to add
 * rows into the shared dtRebarData table. A call with IsEnd true then sums the columns through
 * FillTable, reorders the columns, builds the grid on the panel chosen by the total type and
 * resets the shared state. Subclasses supply the row contents, beam formatting and source values
 * through the virtual methods.
 */
using System;
using System.Collections;
using System.Data;
using static ZENTANOR.PribeVo.DataModel.SerialDataBase;
namespace ZENTANOR.PribeVo.UserForm
{
	/// <summary>
	/// 实体汇总表统一处理
	/// </summary>
	public class EntityLDataForm : GridBase
	{
		/// <summary>
		/// Shared across InitViewer calls until the IsEnd call sets it back to null, so the next
		/// call starts a new table.
		/// </summary>
		protected BeamRebarLDataDataTable dtRebarData=null;
		protected System.Collections.Hashtable SerialTable=new System.Collections.Hashtable();
		protected System.Collections.Hashtable FieldTable=new System.Collections.Hashtable();
		
	
		protected void InitViewer(System.Data.DataRow[] ProjectRows,TotalType typeTotalData,bool IsEnd)
		{
			string strSourceDataField="";
			string strTitle="";
			// Length values are divided by 1000, so a TotalLength of 2500 becomes 2.5 under the
			// 长度合计m caption; weight is not scaled.
			int iDivisor=1;
			if(typeTotalData==TotalType.Length)
			{
				// Returns before anything is built when the target panel is null.
				if(PlParent1==null)
					return;
				strSourceDataField="TotalLength";
				strTitle="长度合计m";
				iDivisor=1000;
			}
			else
			{
				if(PlParent2==null)
					return;
				strSourceDataField="TotalWeight";
				strTitle="重量合计kg";
				iDivisor=1;
			}

			//工程
			string strGrade="";
			BeamRebarLDataRow nRow=null;
			
			if(dtRebarData==null)
				dtRebarData=new BeamRebarLDataDataTable();

			foreach(DataRow ProjectRow in ProjectRows)
			{
				nRow=GetNewRow(ProjectRow,dtRebarData);
				strGrade=ProjectRow["RebarGrade"].ToString();
				// A row with an empty grade adds nothing to any column or to Total.
				if(strGrade.Length>0)
				{
					string strFiledName="";
					strFiledName=CommonBusData.GetRebarFlag(strGrade,ProjectRow["RebarDia"].ToString());
					// DoubleList2 records the columns already added, so a repeated flag reuses its
					// column instead of adding it a second time.
					if(!DoubleList2.Contains(strFiledName))
					{
						dtRebarData.Columns.Add(strFiledName,System.Type.GetType("System.Double"));	
						AddDoubleList(DoubleList2,strFiledName);		
						SetFieldFormat(strFiledName,"F2");	
					}

					double tempValue=GetTotalValue(ProjectRow,strSourceDataField);
					// An unset cell reads as an empty string and gets the first value; later
					// values are added to it. Length sources of 1200 and then 800 give 1.2 and
					// then 2.0.
					nRow[strFiledName]=Math.Round(nRow[strFiledName].ToString()!=""?
						(double)nRow[strFiledName]+tempValue/iDivisor:
						tempValue/iDivisor,2);

					// Total accumulates over every flag column of the row, rounded to two places
					// at each step.
					nRow.Total=Math.Round(nRow.Total+tempValue/iDivisor,2);
					
				}
			}
			
			if(ReportType==ReportTypeOptions.BeamReport)
				FormatBeam(dtRebarData);
			
			if(IsEnd)
			{
				FillTable(dtRebarData);

				if(DoubleList1.Count>0)
				{
					TextAlignList.Add("Floor",TextAlignOptions.Conter);
					dtRebarData.Columns["Total"].Caption=strTitle;
					// DoubleList1 columns are placed from ConcreteVolume's ordinal onward,
					// DoubleList2 columns one position past that block, and Total goes last.
					int minOrdinal=dtRebarData.Columns["ConcreteVolume"].Ordinal;
					int i;
					for(i=0;i<DoubleList1.Count;i++)
					{
						dtRebarData.Columns[DoubleList1[i]].SetOrdinal(minOrdinal+i);
					}
					minOrdinal=minOrdinal+DoubleList1.Count+1;
					for(i=0;i<DoubleList2.Count;i++)
					{
						dtRebarData.Columns[DoubleList2[i]].SetOrdinal(minOrdinal+i);
					}
					dtRebarData.Columns["Total"].SetOrdinal(dtRebarData.Columns.Count-1);
					if(DoubleList1.Count>0)
					{
						dtRebarData.Columns["ConcreteVolume"].Caption="合计";
						// ConcreteVolume is appended only after the reordering loops, so they
						// never move it.
						DoubleList1.Add("ConcreteVolume");
					}
				}
				else
				{
					TextAlignList.Add("Floor",TextAlignOptions.Conter);
					dtRebarData.Columns["Total"].Caption=strTitle;
					int minOrdinal=dtRebarData.Columns["ConcreteVolume"].Ordinal;
					int i;
					for(i=0;i<DoubleList1.Count;i++)
					{
						dtRebarData.Columns[DoubleList1[i]].SetOrdinal(minOrdinal+i);
					}
					minOrdinal=minOrdinal+DoubleList1.Count+1;
					for(i=0;i<DoubleList2.Count;i++)
					{
						dtRebarData.Columns[DoubleList2[i]].SetOrdinal(minOrdinal+i);
					}
					dtRebarData.Columns["Total"].SetOrdinal(dtRebarData.Columns.Count-1);
					if(DoubleList1.Count>0)
					{
						dtRebarData.Columns["ConcreteVolume"].Caption="合计";
						DoubleList1.Add("ConcreteVolume");
					}				
				}

				if(typeTotalData==TotalType.Length)
					CreateGrid(dtRebarData,PlParent1);
				else
					CreateGrid(dtRebarData,PlParent2);

				SerialTable.Clear();
				dtRebarData=null;
			}
			
		}
		//获取一个新的行
		public virtual BeamRebarLDataRow GetNewRow(DataRow ProjectRow,BeamRebarLDataDataTable dtRebarLData)
		{
			return dtRebarLData.NewBeamRebarLDataRow();
		}

		public virtual void FormatBeam(BeamRebarLDataDataTable dtRebarLData)
		{
		}
		public virtual void FillTable(BeamRebarLDataDataTable dtRebarLData)
		{
			// Non-null flag cells are passed to AddSumValue; Total and ConcreteVolume are cast
			// directly, so a DBNull in either throws InvalidCastException.
			foreach(DataRow tempRow in dtRebarLData.Rows)
			{
				foreach(string field in this.DoubleList2)
				{			
					if(tempRow[field]!=System.DBNull.Value)
					{
						AddSumValue(field,(double)tempRow[field]);
					}
				}
				AddSumValue("Total",(double)tempRow["Total"]);
				AddSumValue("ConcreteVolume",(double)tempRow["ConcreteVolume"]);
			}
			SetFieldFormat("ConcreteVolume","F3");
			SetFieldFormat("Total","F2");
		}
		public virtual double GetTotalValue(DataRow ProjectRow,string strSourceDataField)
		{
			// The base returns 0, so each flag cell and Total stays at 0 unless a subclass reads
			// the named source field.
			return 0;
		}
	}
}
