/*
 * Holds a list of RehberDonus items in an array that is rebuilt on every add and remove, and lets
 * callers read, replace or delete items by position or find them by ColumnName. RehLen and
 * DonusObjLen both give the count, returning 0 while the array is null, which is its state after
 * construction or LTemizle.
 */
using System;
using Telvenor.CeOrtak;

namespace Telvenor.CeClass.RehberClasses
{
	/// <summary>
	/// Rehberden Donen Verilerin Genel Sınıfı  
	/// </summary>
	public class RehberClassDonus 
	{
		protected RehberDonus[] ObjList;

		public int RehLen
		{
			get
			{
				if (ObjList == null)
				{
					return 0;
				}
				else
				{
					return ObjList.Length;
				}
			}
		}


		/// <summary>
		/// Throws one error when nothing has been added yet and a separate error for an index
		/// outside 0 to length minus one.
		/// </summary>
		public RehberDonus DonusObject(int Index)
		{
			if (ObjList == null) 
			{
				throw new System.Exception("Dizi [OBJ] Boş. En Az Bir Adet Obje Eklemelisiniz Lütfen!!!");
			}
			if (ObjList.Length > Index && Index >= 0) 
			{
				return ObjList [Index];
			}
			else 
			{
                throw new System.Exception("Hatalı Dizin Referansı Yapıldı");
			}	
		}

		public void DonusObjectGuncelle(int Index, RehberDonus Value)
		{
			if (ObjList == null) 
			{
				throw new System.Exception("Dizi [OBJ] Boş. En Az Bir Adet Obje Eklemelisiniz Lütfen!!!");
			}
			if (ObjList.Length > Index && Index >= 0) 
			{
				ObjList [Index] = Value;
			}
			else
			{
				throw new System.Exception ("Hatalı Dizin Referansı Yapıldı");
			}
		}

		/// <summary>
		/// Scans in order and returns the first item whose ColumnName matches, or -1.
		/// </summary>
		public int DonusObjectIndex(string ObjName)
		{
			if (ObjList == null)
			{
				return -1;
			}
			else
			{
				for (int i = 0; i < RehLen; i++)
				{
					if (ObjList[i].ColumnName == ObjName) return i;
				}
				return -1;
			}
		}

		/// <summary>
		/// An unknown name yields -1, so this throws the index error rather than returning null.
		/// </summary>
		public RehberDonus DonusObject(string ObjName)
		{
			return DonusObject(DonusObjectIndex(ObjName));
		}

		public void DonusObjEkle(RehberDonus Yeni)
		{
			RehberDonus[] ETmp;
			ETmp = ObjList;

			if (ObjList == null)
				ObjList = new RehberDonus[1];
			else
				ObjList = new RehberDonus[ObjList.Length + 1];

			if (ETmp != null) 
			{
				for (int i = 0; i < ETmp.Length; i++)
					ObjList [i] = ETmp [i];
			}
            ObjList[ObjList.Length - 1] = Yeni;
		}

		/// <summary>
		/// Shifts later items one place left, then copies all but the last slot into a shorter
		/// array; removing index 0 from three items leaves the old items 1 and 2 in a two-slot
		/// array. Removing the only item leaves an empty array, not null.
		/// </summary>
		public void DonusObjSil(int Index)
		{
			if (ObjList == null)
			{
				throw new System.Exception("Dizi [OBJ] Boş. En Az Bir Adet Obje Eklemelisiniz Lütfen!!!");
			}
			if (ObjList.Length > Index && Index >= 0) 
			{
				for (int i = Index; i < RehLen - 1; i++)
				{
					ObjList[i] = ObjList[i + 1];
				}
				
				RehberDonus[] ETmp;
				ETmp = ObjList;
				ObjList = new RehberDonus[ObjList.Length - 1];

				if (ETmp != null)
				{
					for (int i = 0; i < ObjList.Length; i++)
						ObjList [i] = ETmp [i];
				}			
			}
			else 
			{
				throw new System.Exception ("Hatalı Dizin Referansı Yapıldı");
			}
		}

		public int DonusObjLen
		{
			get
			{
				if (ObjList == null) 
					return 0;
				else
					return ObjList.Length;
			}
		}
		public void LTemizle()
		{
			ObjList = null;
		}

		public RehberClassDonus()
		{
            ObjList  = null;
		}

	}
}
