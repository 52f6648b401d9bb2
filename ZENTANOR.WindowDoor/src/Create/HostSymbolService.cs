/*
 * Works out the Revit family name, family file path and category for one standard door or window.
 * One of two constructors fixes the host kind, the type enum and the flag label, and nothing
 * changes them afterwards. FamilyName cuts the type prefix off the label, parses the number left
 * over, and uses it to index the name array that the enum value picks. FamilyFileName takes that
 * name plus ".rfa" and looks it up under the app run folder. FamilyCategory maps Door to the doors
 * category and every other host kind to windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using ZENTANOR.DotNetDll;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.WindowDoor.Service;
using ZENTANOR.WindowDoor.Statistic.MCS;

namespace ZENTANOR.WindowDoor.Create
{
    /// <summary>
    /// Finds the standard door or window family for one host type and a label such as prefix plus
    /// number.
    /// </summary>
    public class HostSymbolService : FamilySymbolService
    {
        /// <summary>
        /// Set only by the constructors; picks the door or window branch in FamilyName and
        /// FamilyCategory.
        /// </summary>
        private TelementTypes _hostTelementType;
		private StandardWindowTypes windowType;
		private StandardDoorTypes doorType;
		/// <summary>
		/// Expected to start with the type prefix, followed by a 1-based number; FamilyName reads
		/// only the characters after the prefix length.
		/// </summary>
		private string flagName;

		public TelementTypes HostTelementType
		{
			get
			{
				return this._hostTelementType;
			}
		}

		public string FlagName
		{
			get
			{
				return this.flagName;
			}
		}

		/// <summary>
		/// Tries the family file directly under the door and window folder, then searches its
		/// subfolders and takes the first hit; empty when none is found.
		/// </summary>
		public override string FamilyFileName
		{
			get
			{
				string appRunPath = AppBaseInfo.AppRunPath;
				string comParePath = Path.Combine(appRunPath, "ZentanorFamily\\门窗");
				// Reading FamilyName here means its parse or index exceptions reach callers of
				// this property too.
				string directPath = Path.Combine(comParePath, this.FamilyName + ".rfa");
				string result;
				if (File.Exists(directPath))
				{
					result = directPath;
				}
				else
				{
					// Directory.GetFiles throws when the folder does not exist, which the
					// File.Exists check above does not. Its result order depends on the file
					// system, so "first" is not a sorted pick.
					string[] foundFiles = Directory.GetFiles(comParePath, this.FamilyName + ".rfa", SearchOption.AllDirectories);
					if (foundFiles.Length > 0)
					{
						result = foundFiles[0];
					}
					else
					{
						// Callers get an empty string, not null, when no file matches.
						result = string.Empty;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The length of each array bounds the label numbers it accepts; this one has ten entries,
		/// so numbers 1 to 10 are valid.
		/// </summary>
		private string[] windowGuDing = new string[]
		{
			"矩形",
			"圆形",
			"六角形",
			"八角形",
			"三角形",
			"弧顶",
			"尖顶",
			"弓形",
			"双扇",
			"三扇"
		};

		private string[] windowPingKaiS = new string[]
		{
			"单扇平开窗a",
			"单扇平开窗b",
			"单扇平开窗c",
			"单扇平开窗d",
			"单扇平开窗e",
			"单扇平开窗f",
			"单扇平开窗g",
			"单扇平开窗h",
			"单扇平开窗i"
		};

		private string[] windowPingKaiD = new string[]
		{
			"双扇平开窗a",
			"双扇平开窗b",
			"双扇平开窗c",
			"双扇平开窗d",
			"双扇平开窗e",
			"双扇平开窗f",
			"双扇平开窗g",
			"双扇平开窗h",
			"双扇平开窗i",
			"双扇平开窗j",
			"双扇平开窗k",
			"双扇平开窗l"
		};

		private string[] windowLiZhuanS = new string[]
		{
			"单扇立转窗a",
			"单扇立转窗b",
			"单扇立转窗c",
			"单扇立转窗d",
			"单扇立转窗e",
			"单扇立转窗f",
			"单扇立转窗g",
			"单扇立转窗h"
		};

		private string[] windowLiZhuanD = new string[]
		{
			"双扇立转窗a",
			"双扇立转窗b",
			"双扇立转窗c",
			"双扇立转窗d",
			"双扇立转窗e",
			"双扇立转窗f"
		};

		private string[] windowTuiLaS = new string[]
		{
			"单扇推拉窗a",
			"单扇推拉窗b",
			"单扇推拉窗c",
			"单扇推拉窗d"
		};

		private string[] windowTuiLaD = new string[]
		{
			"双扇推拉窗a",
			"双扇推拉窗b",
			"双扇推拉窗c",
			"双扇推拉窗d",
			"双扇推拉窗e",
			"双扇推拉窗f",
			"双扇推拉窗g",
			"双扇推拉窗h",
			"双扇推拉窗i",
			"双扇推拉窗j",
			"双扇推拉窗k",
			"双扇推拉窗l"
		};

		private string[] windowBaiYePuTong = new string[]
		{
			"百叶窗a",
			"百叶窗b",
			"百叶窗c",
			"百叶窗d"
		};

		private string[] windowTuChuang = new string[]
		{
			"矩形1",
			"矩形2",
			"三角形30°",
			"梯形45°",
			"梯形60°",
			"弧形",
			"直角转角凸窗",
			"斜切转角凸窗"
		};

		private string[] doorPingKaiS = new string[]
		{
			"单扇平开门a",
			"单扇平开门b",
			"单扇平开门c",
			"单扇平开门d",
			"单扇平开门e",
			"单扇平开门f",
			"单扇平开门g",
			"单扇平开门h",
			"单扇平开门i",
			"单扇平开门j",
			"单扇平开门k",
			"单扇平开门l",
			"单扇平开门m",
			"单扇平开门n"
		};

		private string[] doorPingKaiD = new string[]
		{
			"双扇平开门a",
			"双扇平开门b",
			"双扇平开门c",
			"双扇平开门d",
			"双扇平开门e",
			"双扇平开门f",
			"双扇平开门g",
			"双扇平开门h",
			"双扇平开门i",
			"双扇平开门j",
			"双扇平开门k",
			"双扇平开门l"
		};

		private string[] doorTuiLaS = new string[]
		{
			"单扇推拉门a",
			"单扇推拉门b",
			"单扇推拉门c",
			"单扇推拉门d",
			"单扇推拉门e",
			"单扇推拉门f"
		};

		private string[] doorTuiLaD = new string[]
		{
			"双扇推拉门a",
			"双扇推拉门b",
			"双扇推拉门c",
			"双扇推拉门d",
			"双扇推拉门e",
			"双扇推拉门f",
			"双扇推拉门g",
			"双扇推拉门h",
			"双扇推拉门i",
			"双扇推拉门j"
		};

		private string[] doorLianChuang = new string[]
		{
			"门连窗a",
			"门连窗b",
			"门连窗c",
			"门连窗d",
			"门连窗e",
			"门连窗f",
			"门连窗g",
			"门连窗h",
			"门连窗i",
			"门连窗j"
		};

		private string[] doorFangHuoS = new string[]
		{
			"单扇防火门a",
			"单扇防火门b",
			"单扇防火门c",
			"单扇防火门d",
			"单扇防火门e",
			"单扇防火门f",
			"单扇防火门g",
			"单扇防火门h",
			"单扇防火门i",
			"单扇防火门j",
			"单扇防火门k",
			"单扇防火门l",
			"单扇防火门m",
			"单扇防火门n",
			"单扇防火门p",
			"单扇防火门q"
		};

		private string[] doorFangHuoD = new string[]
		{
			"双扇防火门a",
			"双扇防火门b",
			"双扇防火门c",
			"双扇防火门d",
			"双扇防火门e",
			"双扇防火门f",
			"双扇防火门g",
			"双扇防火门h",
			"双扇防火门i",
			"双扇防火门j",
			"双扇防火门k",
			"双扇防火门l",
			"双扇防火门m",
			"双扇防火门n",
			"双扇防火门p",
			"双扇防火门q"
		};

		private string[] doorJuanLian = new string[]
		{
			"竖向卷帘门",
			"横向卷帘门"
		};

		private string[] doorRenFang = new string[]
		{
			"人防单扇防护密闭门",
			"人防单扇密闭门",
			"人防双扇防护密闭门",
			"人防双扇密闭门"
		};

		private string[] doorTiSheng = new string[]
		{
			"提升门"
		};

		private string[] doorZheDie = new string[]
		{
			"折叠门a",
			"折叠门b",
			"折叠门c",
			"折叠门d",
			"折叠门e"
		};

		private string[] doorZiMu = new string[]
		{
			"子母门1",
			"子母门2",
			"子母门3",
			"子母门4"
		};

		/// <summary>
		/// The label suffix after the type prefix is a 1-based number: suffix 3 picks entry index 2
		/// of the type's name array. The list order below must match the enum order, since the enum
		/// value picks the array.
		/// </summary>
		public override string FamilyName
		{
			get
			{
				string result;
				if (this._hostTelementType == TelementTypes.Door)
				{
					List<string[]> doorNameLists = new List<string[]>
					{
						this.doorPingKaiS,
						this.doorPingKaiD,
						this.doorTuiLaS,
						this.doorTuiLaD,
						this.doorLianChuang,
						this.doorFangHuoS,
						this.doorFangHuoD,
						this.doorJuanLian,
						this.doorRenFang,
						this.doorTiSheng,
						this.doorZheDie,
						this.doorZiMu
					};
					// Only the prefix length is used; the text of the prefix is never compared
					// with the start of flagName. A flagName shorter than the prefix makes
					// Substring throw.
					string mFixName = MCFixNames.GetMFixName(this.doorType);
					// Example: doorType value 2 selects the third list entry, doorTuiLaS; a label
					// of prefix plus "4" gives index 3, the fourth name.
					string[] doorNames = doorNameLists[(int)this.doorType];
					// A suffix that is not a number makes Convert.ToInt32 throw, and one beyond
					// the array length throws out of range.
					string numberText = this.flagName.Substring(mFixName.Length);
					// A suffix of "0" gives index -1, and indexing the array then throws.
					int nameIndex = Convert.ToInt32(numberText) - 1;
					result = doorNames[nameIndex];
				}
				else
				{
					// Nine arrays, so only window enum values 0 to 8 resolve; the -1 placeholder
					// is never used here because the host type is Window.
					List<string[]> windowNameLists = new List<string[]>
					{
						this.windowGuDing,
						this.windowPingKaiS,
						this.windowPingKaiD,
						this.windowTuiLaS,
						this.windowTuiLaD,
						this.windowLiZhuanS,
						this.windowLiZhuanD,
						this.windowBaiYePuTong,
						this.windowTuChuang
					};
					string wFixName = MCFixNames.GetWFixName(this.windowType);
					string[] windowNames = windowNameLists[(int)this.windowType];
					// Same slicing and 1-based conversion as the door branch, using the window
					// prefix length.
					string numberText = this.flagName.Substring(wFixName.Length);
					int nameIndex = Convert.ToInt32(numberText) - 1;
					result = windowNames[nameIndex];
				}
				return result;
			}
		}

		public override BuiltInCategory FamilyCategory
		{
			get
			{
				BuiltInCategory result;
				// Only Door is tested, so any other host value falls through to the windows
				// category.
				if (this._hostTelementType == TelementTypes.Door)
				{
					result = BuiltInCategory.OST_Doors;
				}
				else
				{
					result = BuiltInCategory.OST_Windows;
				}
				return result;
			}
		}

		/// <summary>
		/// Window form: the host type is fixed to Window, so FamilyName only reads windowType and
		/// the window prefix.
		/// </summary>
		public HostSymbolService(Document doc, StandardWindowTypes windowType, string strFlagName) : base(doc)
		{
			this.windowType = windowType;
			// The unused type is set to -1; only the type matching _hostTelementType is ever read.
			this.doorType = (StandardDoorTypes)(-1);
			this.flagName = strFlagName;
			this._hostTelementType = TelementTypes.Window;
		}

		/// <summary>
		/// Door form, mirroring the window constructor with the roles swapped.
		/// </summary>
		public HostSymbolService(Document doc, StandardDoorTypes doorType, string strFlagName) : base(doc)
		{
			this.doorType = doorType;
			this.windowType = (StandardWindowTypes)(-1);
			this.flagName = strFlagName;
			this._hostTelementType = TelementTypes.Door;
		}
	}
}
