/*
 * Keeps a firm name and a list of branches, each a code and a name, in an array that grows by one
 * slot per add and is dropped whole by SubeTemizle. The two list methods build fresh DataTables
 * from that array: one with separate code and name columns, one with a single combined text
 * column. With no branches, both return the columns and no rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Telvenor.CeClass;

namespace TelroBex
{
	public class NetsisFirma
	{
		private string fFirmaIsmi;
		private NetsisFirmaSube[] NetsisSubeList;

		#region Properties

		public string FirmaIsmi
		{
			get { return fFirmaIsmi; }
			set { fFirmaIsmi = value; }
		}

		#endregion

		public void SubeEkle(string SubeKodu, string SubeAd)
		{
			try
			{
				// The bitwise & evaluates both tests, and the call is rejected only when both are
				// empty strings, so a branch with just one of them empty is still added.
				if (SubeKodu == "" & SubeAd == "")
				{
					throw new Exception("Sube metodu icin Sube kodu ve Sube Ad输 bo th比 olaMaz.");
				}
				NetsisFirmaSube NSb = new NetsisFirmaSube();
				NSb.SubeKodu = SubeKodu;
				NSb.SubeAd = SubeAd;
				// Keeps the old array for copying; with two branches the new array has three
				// slots, indices 0 and 1 are copied, and the new branch goes to index 2.
				NetsisFirmaSube[] tmpNetsisFirmaSube = NetsisSubeList;
				if (NetsisSubeList == null) NetsisSubeList = new NetsisFirmaSube[1];
				else NetsisSubeList = new NetsisFirmaSube[NetsisSubeList.Length + 1];
				if (tmpNetsisFirmaSube != null)
				{
					for (int i = 0; i < tmpNetsisFirmaSube.Length; i++)
						NetsisSubeList[i] = tmpNetsisFirmaSube[i];
				}
				NetsisSubeList[NetsisSubeList.Length - 1] = NSb;
			}
			catch (Exception Err)
			{
				throw Err;
			}
		}

		public void SubeTemizle()
		{
			NetsisSubeList = null;
		}

		public DataTable SubeLıstesi()
		{
			try
			{
				DataTable veriKaynagi = new DataTable();
				DataColumn Kolon = new DataColumn("SubeKodu");
				Kolon.DataType = System.Type.GetType("System.String");
				veriKaynagi.Columns.Add(Kolon);
				Kolon = new DataColumn("SubeAdi");
				Kolon.DataType = System.Type.GetType("System.String");
				veriKaynagi.Columns.Add(Kolon);
				if (NetsisSubeList != null)
				{
					for (int i = 0; i <= NetsisSubeList.Length - 1; i++)
					{
						DataRow tRow = veriKaynagi.NewRow();
						tRow["SubeKodu"] = NetsisSubeList[i].SubeKodu;
						tRow["SubeAdi"] = NetsisSubeList[i].SubeAd;
						veriKaynagi.Rows.Add(tRow);
					}
				}
				return veriKaynagi;
			}
			catch (Exception Err)
			{
				throw Err;
			}
		}

		public DataTable SubeComboLıstesi()
		{
			try
			{
				DataTable veriKaynagi = new DataTable();
				DataColumn Kolon = new DataColumn("SubeAdi");
				Kolon.DataType = System.Type.GetType("System.String");
				veriKaynagi.Columns.Add(Kolon);
				if (NetsisSubeList != null)
				{
					for (int i = 0; i <= NetsisSubeList.Length - 1; i++)
					{
						DataRow tRow = veriKaynagi.NewRow();
						// Code and name are joined with a spaced dash, so code A1 and name North
						// become A1 - North.
						tRow["SubeAdi"] = NetsisSubeList[i].SubeKodu + " - " + NetsisSubeList[i].SubeAd;
						veriKaynagi.Rows.Add(tRow);
					}
				}
				return veriKaynagi;
			}
			catch (Exception Err)
			{
				throw Err;
			}
		}

		public NetsisFirma(TelvenorFirma Sirket)
		{
		}
	}
}
