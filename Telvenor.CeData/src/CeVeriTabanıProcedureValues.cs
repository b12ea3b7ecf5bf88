/*
 * Keeps an ordered, growable list of named SQL Server Compact parameters for a procedure or
 * command, and copies that list onto a SqlCeCommand's parameters. Callers add entries through the
 * YeniParametre overloads, look them up or remove them by index or by name, and then call
 * ParameterCollection or ParametreCommand. Those methods copy each entry's name, type, optional
 * size, direction and value onto a command. Every member shares the single Parametreler array,
 * which is null while the list is empty, so each path goes through ParametrelerAdet, a null check
 * or KontrolParametre before indexing it. The rest of the file holds small runtime helpers: a
 * module holder, attributes, stream, encoding and Rijndael wrappers, and an empty
 * Support.Helper.Initialize that several constructors call.
 */
#pragma warning disable 1591

namespace Telvenor.CeData
{
	using System;
	using System.Runtime.CompilerServices;
	
	
	/// <summary>
	/// Holds a procedure name, a flag and the parameter list, and is reset to that empty state by
	/// ClassTemizle.
	/// </summary>
	public class CeVeriTabanıProcedureValues
	{
        bool m_IslemdenSonraTemizle = false;
        string m_ProcedureIsmi;
        /// <summary>
        /// Insertion-ordered parameters; null means none, never a zero-length array, because
        /// removing the last entry sets it back to null.
        /// </summary>
        CeVeriTabanıProcedureParam[] Parametreler;

        /// <summary>
        /// The constructor sets the flag to true, replacing the field initializer's false, so a new
        /// instance starts in the same state ClassTemizle leaves behind.
        /// </summary>
        public CeVeriTabanıProcedureValues()
        {
            Support.Helper.Initialize();

            this.m_IslemdenSonraTemizle = true;
        }
		
		public bool İşlemdenSonraTemizle
		{
			get
			{
				return this.m_IslemdenSonraTemizle;
			}
			set
			{
				this.m_IslemdenSonraTemizle = value;
			}
		}
		
		/// <summary>
		/// Returns 0 for a null array, so callers can test for "has parameters" without their own
		/// null check.
		/// </summary>
		public int ParametrelerAdet
		{
			get
			{
				if (this.Parametreler != null)
					return this.Parametreler.Length;
				else
					return 0;
			}
			set
			{
			}
		}
		
		public string Procedureİsmi
		{
			get
			{
				return this.m_ProcedureIsmi;
			}
			set
			{
				this.m_ProcedureIsmi = value;
			}
		}
		
		/// <summary>
		/// Builds a throwaway SqlCeCommand only to get a parameter collection, fills it from
		/// Parametreler in list order, and returns that collection; with no parameters it returns
		/// the command's empty collection.
		/// </summary>
		public System.Data.SqlServerCe.SqlCeParameterCollection ParameterCollection()
		{
			try
			{
				System.Data.SqlServerCe.SqlCeCommand locCommand;
				locCommand = new System.Data.SqlServerCe.SqlCeCommand();
				if (this.ParametrelerAdet > 0)
				{
					int At = 0;

					for (At = 0; At < this.Parametreler.Length; At += 1)
					{
						// A positive ParametreUzunlugu chooses the Add overload that takes a size;
						// any other value leaves the size to the provider. Only the three-argument
						// YeniParametre sets this length.
						if (this.Parametreler[At].ParametreUzunlugu > 0)
						{
							locCommand.Parameters.Add(this.Parametreler[At].ParametreAdı, this.Parametreler[At].ParametreTipi, this.Parametreler[At].ParametreUzunlugu);
							// Direction and Value are set through a name lookup right after Add,
							// so they land on the parameter just added as long as names in the
							// list are distinct.
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Direction = this.Parametreler[At].DegerDirection;
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Value = this.Parametreler[At].ParametreDeğeri;
						}
						else
						{
							locCommand.Parameters.Add(this.Parametreler[At].ParametreAdı, this.Parametreler[At].ParametreTipi);
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Direction = this.Parametreler[At].DegerDirection;
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Value = this.Parametreler[At].ParametreDeğeri;
						}
					}
				}
				return locCommand.Parameters;
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Does the same as the parameterless overload but first sets CommandText and CommandType
		/// on the temporary command; only its Parameters collection is returned, not the command.
		/// </summary>
		public System.Data.SqlServerCe.SqlCeParameterCollection ParameterCollection(string SqlCommand, System.Data.CommandType CommandTip)
		{
			try
			{
				System.Data.SqlServerCe.SqlCeCommand locCommand;
				locCommand = new System.Data.SqlServerCe.SqlCeCommand();
				locCommand.CommandText = SqlCommand;
				locCommand.CommandType = CommandTip;
				
				if (this.ParametrelerAdet > 0)
				{
					int At = 0;
					
					while (At < this.Parametreler.Length)
					{
						if (this.Parametreler[At].ParametreUzunlugu > 0)
						{
							locCommand.Parameters.Add(this.Parametreler[At].ParametreAdı, this.Parametreler[At].ParametreTipi, this.Parametreler[At].ParametreUzunlugu);
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Direction = this.Parametreler[At].DegerDirection;
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Value = this.Parametreler[At].ParametreDeğeri;
						}
						else
						{
							locCommand.Parameters.Add(this.Parametreler[At].ParametreAdı, this.Parametreler[At].ParametreTipi);
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Direction = this.Parametreler[At].DegerDirection;
							locCommand.Parameters[this.Parametreler[At].ParametreAdı].Value = this.Parametreler[At].ParametreDeğeri;
						}

						At = (At + 1);
					}
				}

				return locCommand.Parameters;
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// KontrolParametre either returns true or throws, so a bad index surfaces as its
		/// exception: message 102 for an empty list or 208 for an index outside 0 to count minus 1.
		/// </summary>
		public CeVeriTabanıProcedureParam Parametre(int Index)
		{
			if (this.KontrolParametre(Index))
				return this.Parametreler[Index];
			else
				throw new System.Exception(Interop.NativeHelper.GetString(0));
		}
		
		/// <summary>
		/// Name lookup goes through IndexBul; an unknown name gives -1, which KontrolParametre
		/// rejects with its out-of-range exception.
		/// </summary>
		public CeVeriTabanıProcedureParam Parametre(string ParametreAdı)
		{
			int Index = this.IndexBul(ParametreAdı);

			if (this.KontrolParametre(Index))
				return this.Parametreler[Index];
			else
				throw new System.Exception(Interop.NativeHelper.GetString(0));
		}
		
		/// <summary>
		/// The entry is found by name alone, with the same rules as the single-argument overload.
		/// </summary>
		public CeVeriTabanıProcedureParam Parametre(string ParametreAdı, System.Data.SqlDbType ParametreTipi)
		{
			int Index = this.IndexBul(ParametreAdı);

			if (this.KontrolParametre(Index))
			{
				return this.Parametreler[Index];
			}
			else
			{
				throw new System.Exception(Interop.NativeHelper.GetString(0));
			}
		}
		
		/// <summary>
		/// Returns the object to its just-constructed state: no parameters, flag true, and an empty
		/// procedure name rather than null.
		/// </summary>
		public void ClassTemizle()
		{
			try
			{
				this.Parametreler = null;
				this.m_IslemdenSonraTemizle = true;
				this.Procedureİsmi = "";
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Appends an Input parameter with no explicit size. The list grows by exactly one slot per
		/// call, so adding n parameters copies the array n times.
		/// </summary>
		public void YeniParametre(string ParametreAdı, System.Data.SqlDbType ParametreTip, object ParametreDeğeri)
		{
			try
			{
				if (this.Parametreler != null)
				{
					CeVeriTabanıProcedureParam[] TempParam;
					TempParam = this.Parametreler;
					// Example: with 2 entries, a new array of length 3 is made, entries 0 and 1
					// are copied in, and slot 2 is filled below.
					this.Parametreler = new CeVeriTabanıProcedureParam[TempParam.Length + 1];
					System.Array.Copy(TempParam, this.Parametreler, TempParam.Length);
				}
				else
					this.Parametreler = new CeVeriTabanıProcedureParam[1];
				
				// The new entry always goes to the last slot, so list order equals the order of
				// YeniParametre calls, and that order is later used when the command is built.
				this.Parametreler[(this.Parametreler.Length-1)] = new CeVeriTabanıProcedureParam();
				this.Parametreler[(this.Parametreler.Length-1)].ParametreAdı = ParametreAdı;
				this.Parametreler[(this.Parametreler.Length-1)].ParametreTipi = ParametreTip;
				this.Parametreler[(this.Parametreler.Length-1)].DegerDirection = System.Data.ParameterDirection.Input;
				this.Parametreler[(this.Parametreler.Length-1)].ParametreDeğeri = ParametreDeğeri;
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Same as the Input overload but stores the caller's direction, for example Output or
		/// InputOutput; this is how ParametreOutputKalsın gets entries it keeps.
		/// </summary>
		public void YeniParametre(string ParametreAdı, System.Data.SqlDbType ParametreTip, System.Data.ParameterDirection Direct, object ParametreDeğeri)
		{
			try
			{
				if (this.Parametreler != null)
				{
					CeVeriTabanıProcedureParam[] TempParam = this.Parametreler;
					this.Parametreler = new CeVeriTabanıProcedureParam[TempParam.Length + 1];
					System.Array.Copy(TempParam, this.Parametreler, TempParam.Length);
				}
				else
				{
					this.Parametreler = new CeVeriTabanıProcedureParam[1];
				}
				
				this.Parametreler[(this.Parametreler.Length-1)] = new CeVeriTabanıProcedureParam();
				this.Parametreler[(this.Parametreler.Length-1)].ParametreAdı = ParametreAdı;
				this.Parametreler[(this.Parametreler.Length-1)].ParametreTipi = ParametreTip;
				this.Parametreler[(this.Parametreler.Length-1)].DegerDirection = Direct;
				this.Parametreler[(this.Parametreler.Length-1)].ParametreDeğeri = ParametreDeğeri;
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Appends an Input parameter with a size; a size of 0 or less is stored as given and later
		/// treated as "no size" by ParameterCollection and ParametreCommand.
		/// </summary>
		public void YeniParametre(string ParametreAdı, System.Data.SqlDbType ParametreTip, int Uzunluk, object ParametreDeğeri)
		{
			try
			{
				if (this.Parametreler != null)
				{
					CeVeriTabanıProcedureParam[] TempParam;
					TempParam = this.Parametreler;
					this.Parametreler = new CeVeriTabanıProcedureParam[TempParam.Length + 1];
					System.Array.Copy(TempParam, this.Parametreler, TempParam.Length);
				}
				else
					this.Parametreler = new CeVeriTabanıProcedureParam[1];
				
				this.Parametreler[(this.Parametreler.Length-1)] = new CeVeriTabanıProcedureParam();
				this.Parametreler[(this.Parametreler.Length-1)].ParametreAdı = ParametreAdı;
				this.Parametreler[(this.Parametreler.Length-1)].ParametreTipi = ParametreTip;
				this.Parametreler[(this.Parametreler.Length-1)].ParametreUzunlugu = Uzunluk;
				this.Parametreler[(this.Parametreler.Length-1)].DegerDirection = System.Data.ParameterDirection.Input;
				this.Parametreler[(this.Parametreler.Length-1)].ParametreDeğeri = ParametreDeğeri;
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Validation helper that never returns false: it returns true for a valid index and
		/// otherwise throws.
		/// </summary>
		private bool KontrolParametre(int Index)
		{
			try
			{
				if (this.Parametreler == null)
					throw new System.Exception(Interop.NativeHelper.GetString(102));

				// Example: with 3 entries, indexes 0, 1 and 2 pass, while -1 (the IndexBul "not
				// found" value) and 3 throw.
				if (Index >= 0 && this.Parametreler.Length > Index)
					return true;
				else
					throw new System.Exception(Interop.NativeHelper.GetString(208));
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Linear search that returns the first index whose name matches, or -1 when the list is
		/// null or no name matches.
		/// </summary>
		private int IndexBul(string ParamAdı)
		{
			int Index = -1;
			
			if (this.Parametreler == null)
				return Index;
			else
			{
				int At = 0;

				while (At < this.Parametreler.Length)
				{
					// Uses string equality, so the match is case-sensitive: "@Id" does not find
					// "@ID". If a name was added twice, only the first entry is ever found.
					if (this.Parametreler[At].ParametreAdı == ParamAdı)
					{
						Index = At;
						break;
					}

					At = (At + 1);
				}

				return Index;
			}
		}
		
		/// <summary>
		/// Removes one entry and keeps the order of the rest. It goes through KontrolParametre
		/// first, so an invalid index throws and the list is left unchanged.
		/// </summary>
		public void ParametreSil(int Index)
		{
			try
			{
				if (this.KontrolParametre(Index))
				{
					// Removing the only entry sets the array to null instead of making a
					// zero-length array, which keeps the "null means empty" rule.
					if (Index == 0 && this.Parametreler.Length == 1)
					{
						this.Parametreler = null;
						return;
					}
					
					// Shifts later entries one place left. Example: [a, b, c] with Index 1 becomes
					// [a, c, c] after the loop.
					for (int At = Index; At < (this.Parametreler.Length - 1); At += 1)
						this.Parametreler[At] = this.Parametreler[(At + 1)];
					
					// Copies all but the now-duplicated last slot into a shorter array, turning
					// [a, c, c] into [a, c].
					CeVeriTabanıProcedureParam[] TempParam = new CeVeriTabanıProcedureParam[this.Parametreler.Length - 1];
					System.Array.Copy(this.Parametreler, TempParam, TempParam.Length);
					this.Parametreler = TempParam;
				}
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// An unknown name becomes index -1 and throws through the index overload.
		/// </summary>
		public void ParametreSil(string ParametreAdı)
		{
			this.ParametreSil(this.IndexBul(ParametreAdı));
		}
		
		/// <summary>
		/// Removes every entry whose direction is exactly Input, so Output, InputOutput and
		/// ReturnValue entries stay in their original order.
		/// </summary>
		public void ParametreOutputKalsın()
		{
			try
			{
				if (this.ParametrelerAdet > 0)
				{
					bool Silindi = true;

					// After each removal the scan restarts from 0, because ParametreSil replaces
					// the array and shifts indexes. Example: [in a, out b, in c] loses a on the
					// first pass, c on the second, and the third pass finds nothing and stops.
					while (Silindi)
					{
						Silindi = false;

						// The bound is re-read through ParametrelerAdet on each pass; once the
						// last entry is removed and the array becomes null, it yields 0 and the
						// loop ends.
						for (int At = 0; At < this.ParametrelerAdet; At += 1)
						{
							if (this.Parametreler[At].DegerDirection == System.Data.ParameterDirection.Input)
							{
								this.ParametreSil(At);
								Silindi = true;
								break;
							}
						}
					}
				}
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Adds each parameter straight onto the caller's command instead of a temporary one, with
		/// the same size rule as ParameterCollection, and keeps any parameters the command already
		/// holds.
		/// </summary>
		public System.Data.SqlServerCe.SqlCeCommand ParametreCommand(System.Data.SqlServerCe.SqlCeCommand DegisCommand)
		{
			try
			{
				if (this.ParametrelerAdet > 0)
				{
					int At = 0;

					while (At < this.Parametreler.Length)
					{
						if (this.Parametreler[At].ParametreUzunlugu > 0)
						{
							DegisCommand.Parameters.Add(this.Parametreler[At].ParametreAdı, this.Parametreler[At].ParametreTipi, this.Parametreler[At].ParametreUzunlugu);
							DegisCommand.Parameters[this.Parametreler[At].ParametreAdı].Direction = this.Parametreler[At].DegerDirection;
							DegisCommand.Parameters[this.Parametreler[At].ParametreAdı].Value = this.Parametreler[At].ParametreDeğeri;
						}
						else
						{
							DegisCommand.Parameters.Add(this.Parametreler[At].ParametreAdı, this.Parametreler[At].ParametreTipi);
							DegisCommand.Parameters[this.Parametreler[At].ParametreAdı].Direction = this.Parametreler[At].DegerDirection;
							DegisCommand.Parameters[this.Parametreler[At].ParametreAdı].Value = this.Parametreler[At].ParametreDeğeri;
						}

						At = (At + 1);
					}
				}
				
				// Returns the same command instance that was passed in, so calls can be chained.
				return DegisCommand;
			}
			catch (System.Data.DataException exd)
			{
				throw exd;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
	}
}

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// Its constructor only calls the empty Support.Helper.Initialize.
	/// </summary>
	public sealed class SuppressIldasmAttribute : Attribute
	{
		public SuppressIldasmAttribute()
		{
			Support.Helper.Initialize();
		}
	}
}

namespace Bootstrap
{
	/// <summary>
	/// Holds the manifest module of the assembly that contains this type, set once per application
	/// domain.
	/// </summary>
	internal class ModuleHolder
	{
		internal static System.Reflection.Module CurrentModule;

		public ModuleHolder()
		{
			Support.Helper.Initialize();
		}
		
		/// <summary>
		/// The static constructor runs before the first use of CurrentModule, so readers of that
		/// field see it already set.
		/// </summary>
		static ModuleHolder()
		{
			Support.Helper.Initialize();
			CurrentModule = typeof(ModuleHolder).Assembly.ManifestModule;
		}

		internal delegate void ObjectHandler(object o);
	}
}

namespace Interop
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Cryptography;
	using System.Text;

	internal partial class NativeHelper
	{
		[DllImport("kernel32", EntryPoint = "LoadLibrary")]
		public static extern IntPtr LoadLibrary(string lpFileName);

		[DllImport("kernel32.dll", EntryPoint = "WriteProcessMemory", CallingConvention=CallingConvention.StdCall)]
		private static extern int WriteProcessMemory(IntPtr processHandle, IntPtr lpBaseAddress, [In] [Out] byte[] buffer, uint nSize, out IntPtr lpNumberOfBytesWritten);
		
		[DllImport("kernel32.dll", EntryPoint = "ReadProcessMemory", CallingConvention=CallingConvention.StdCall)]
		private static extern int ReadProcessMemory(IntPtr processHandle, IntPtr lpBaseAddress, [In] [Out] byte[] buffer, uint nSize, out IntPtr mNumberOfBytesRead);
		
		[DllImport("kernel32.dll", EntryPoint = "VirtualProtect", CallingConvention=CallingConvention.StdCall)]
		private static extern int VirtualProtect(IntPtr mBase, int mSize, int flAccess, ref int mOldProtection);
		
		[DllImport("kernel32.dll", EntryPoint = "OpenProcess", CallingConvention=CallingConvention.StdCall)]
		private static extern IntPtr OpenProcess(uint dwDesiredAccess, int bInheritHandle, uint dwProcessId);
		
		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", CallingConvention=CallingConvention.StdCall)]
		private static extern int CloseHandle(IntPtr handle);


		private static byte[] s_Buffer1;

		private static byte[] s_Buffer2;

		private static byte[] s_Buffer3;

		private static byte[] s_Buffer4;

		private static IntPtr s_Handle1;

		private static IntPtr s_Handle2;

		private static object s_Names;

		private static int[] s_Offsets;

		private static int s_Step;

		private static bool s_Initialized;

		private static System.Collections.SortedList s_Cache;

		private static int s_Count;

		private static long s_Position;

		/// <summary>
		/// Sets every static buffer and list to an empty value and both handles to IntPtr.Zero, so
		/// later code never finds them null. s_Step starts at 1, not 0.
		/// </summary>
		static NativeHelper()
		{
			s_Buffer2 = new byte[0];
			s_Buffer1 = new byte[0];
			s_Buffer3 = new byte[0];
			s_Buffer4 = new byte[0];
			s_Handle1 = IntPtr.Zero;
			s_Handle2 = IntPtr.Zero;
			s_Names = new string[0];
			s_Offsets = new int[0];
			s_Step = 1;
			s_Initialized = false;
			s_Cache = new System.Collections.SortedList();
			s_Count = 0;
			s_Position = 0L;
		}

		/// <summary>
		/// Turns on the machine-wide RSA key store and ignores any exception the setter throws, so
		/// a failure here never reaches the caller.
		/// </summary>
		private static void EnableMachineKeyStore()
		{
			try
			{
				RSACryptoServiceProvider.UseMachineKeyStore = true;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each of these GetSmallBlock methods returns a new two-byte array { 1, 2 } on every call.
		/// </summary>
		private byte[] GetSmallBlockA()
		{
			return new byte[] { 1, 2 };
		}

		private byte[] GetSmallBlockB()
		{
			return new byte[] { 1, 2 };
		}

		private byte[] GetSmallBlockC()
		{
			return new byte[] { 1, 2 };
		}

		private byte[] GetSmallBlockD()
		{
			return new byte[] { 1, 2 };
		}

		internal byte[] GetSmallBlockE()
		{
			return new byte[] { 1, 2 };
		}

		internal byte[] GetSmallBlockF()
		{
			return new byte[] { 1, 2 };
		}

		internal byte[] GetSmallBlockG()
		{
			return new byte[] { 1, 2 };
		}

		internal byte[] GetSmallBlockH()
		{
			return new byte[] { 1, 2 };
		}

		/// <summary>
		/// Reads the Base64 text as UTF-16 little-endian bytes. Example: "QQA=" decodes to bytes
		/// 0x41 0x00, which gives "A". Invalid Base64 throws FormatException.
		/// </summary>
		[NativeHelper.TypeListAttribute(typeof(TypeListAttribute.TypeHolder<object>[]))]
		internal static string DecodeBase64String(string value)
		{
			byte[] bytes = Convert.FromBase64String(value);
			return Encoding.Unicode.GetString(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Marker attribute; its constructor ignores the argument and only calls the empty
		/// Initialize.
		/// </summary>
		internal class TypeListAttribute : Attribute
		{
			[NativeHelper.TypeListAttribute(typeof(TypeListAttribute.TypeHolder<object>[]))]
			public TypeListAttribute(object types)
			{
				Support.Helper.Initialize();
			}

			internal class TypeHolder<T>
			{
				public TypeHolder()
				{
					Support.Helper.Initialize();
				}
			}
		}

		/// <summary>
		/// Checks the assembly's public key token by encrypting it and comparing the result with a
		/// stored string.
		/// </summary>
		internal class KeyVerifier
		{
			/// <summary>
			/// The token bytes are Base64-encoded, encrypted with an IV taken from string 19892,
			/// and compared with string 34360; on a match the method returns at once.
			/// </summary>
			[NativeHelper.TypeListAttribute(typeof(TypeListAttribute.TypeHolder<object>[]))]
			internal static void VerifyAssemblyKey()
			{
				if (EncryptString(Convert.ToBase64String(typeof(NativeHelper).Assembly.GetName().GetPublicKeyToken()), NativeHelper.GetString(19892)) != NativeHelper.GetString(34360))
				{
					while (true)
					{
						VerifyAssemblyKey();
					}
				}
			}

			/// <summary>
			/// Encrypts UTF-16 text with Rijndael in its default CBC mode with PKCS7 padding and
			/// returns the ciphertext as Base64. The same text and ivSource always give the same
			/// output.
			/// </summary>
			[NativeHelper.TypeListAttribute(typeof(TypeListAttribute.TypeHolder<object>[]))]
			internal static string EncryptString(string text, string ivSource)
			{
				byte[] textBytes = Encoding.Unicode.GetBytes(text);
				byte[] data = textBytes;
				byte[] key = new byte[32];
				MD5 md5 = new MD5CryptoServiceProvider();
				// MD5 yields 16 bytes, which matches the 128-bit block size that Rijndael.Create
				// uses by default, so it can serve as the IV directly.
				byte[] iv = md5.ComputeHash(Encoding.Unicode.GetBytes(ivSource));
				MemoryStream memoryStream = new MemoryStream();
				Rijndael rijndael = Rijndael.Create();
				// The key is a 32-byte array, which selects a 256-bit key size.
				rijndael.Key = key;
				rijndael.IV = iv;
				CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write);
				cryptoStream.Write(data, 0, data.Length);
				// Closing the CryptoStream writes the final padded block; reading the memory
				// stream before this would miss it.
				cryptoStream.Close();
				return Convert.ToBase64String(memoryStream.ToArray());
			}

			public KeyVerifier()
			{
				Support.Helper.Initialize();
			}
		}

		public NativeHelper()
		{
		}

		[NativeHelper.TypeListAttribute(typeof(TypeListAttribute.TypeHolder<object>[]))]
		internal static void Noop()
		{
		}
		
		internal static object GetAssemblyPath(object assembly)
		{
			object obj;
			try
			{
				obj = ((Assembly)assembly).GetName().CodeBase.ToString().Replace("file:///", "");
			}
			catch
			{
				obj = "";
			}
			return obj;
		}

		/// <summary>
		/// Reads the whole file into a buffer sized from its length up front. Files are opened
		/// read-only and other readers are still allowed.
		/// </summary>
		[NativeHelper.TypeListAttribute(typeof(TypeListAttribute.TypeHolder<object>[]))]
		private static byte[] ReadAllBytes(string path)
		{
			byte[] buffer;
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				int offset = 0;
				long length = fs.Length;
				// The length is cast to int, so the buffer can hold at most int.MaxValue bytes.
				int remaining = (int)length;
				buffer = new byte[remaining];
				// Read may return fewer bytes than asked for, so the loop keeps reading and moves
				// the offset until the whole length is filled.
				while (remaining > 0)
				{
					int read = fs.Read(buffer, offset, remaining);
					offset += read;
					remaining -= read;
				}
			}
			return buffer;
		}

		/// <summary>
		/// Runs Rijndael decryption with a 32-byte key and a 16-byte IV array in the default CBC
		/// mode with PKCS7 padding. Input whose padding does not check out makes Close throw a
		/// CryptographicException.
		/// </summary>
		[NativeHelper.TypeListAttribute(typeof(TypeListAttribute.TypeHolder<object>[]))]
		private static byte[] DecryptBytes(byte[] data)
		{
			MemoryStream ms = new MemoryStream();
			Rijndael alg = Rijndael.Create();
			alg.Key = new byte[32];
			alg.IV = new byte[16];
			var cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
			cs.Write(data, 0, data.Length);
			// Close flushes the last block and removes the padding, so the output is shorter than
			// the input by 1 to 16 bytes.
			cs.Close();
			byte[] decryptedData = ms.ToArray();
			return decryptedData;
		}
		
		/// <summary>
		/// Both GetBlock methods always return null.
		/// </summary>
		private byte[] GetBlockA()
		{
			return null;
		}
		
		private byte[] GetBlockB()
		{	
			return null;
		}

		/// <summary>
		/// NoInlining keeps the JIT from inlining these thin wrappers, so each call stays its own
		/// method frame. Most take object arguments and cast them, so a wrong type throws
		/// InvalidCastException at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManifestStream(object assembly, object name)
		{
			return ((Assembly)assembly).GetManifestResourceStream((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderBaseStream(object reader)
		{
			return ((BinaryReader)reader).BaseStream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStreamPosition(object stream, long position)
		{
			((Stream)stream).Position = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMachineKeyStore(bool value)
		{
			RSACryptoServiceProvider.UseMachineKeyStore = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object stream)
		{
			return ((Stream)stream).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadBytesFromReader(object reader, int count)
		{
			return ((BinaryReader)reader).ReadBytes(count);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyName(object assembly)
		{
			return ((Assembly)assembly).GetName();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicKeyToken2(object assemblyName)
		{
			return ((AssemblyName)assemblyName).GetPublicKeyToken();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCipherMode(object algorithm, CipherMode mode)
		{
			((SymmetricAlgorithm)algorithm).Mode = mode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDecryptor2(object algorithm, object key, object iv)
		{
			return ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteToStream(object stream, object buffer, int offset, int count)
		{
			((Stream)stream).Write((byte[])buffer, offset, count);
		}

		/// <summary>
		/// FlushFinalBlock writes the padded last block. Call it once, after the last WriteToStream
		/// and before ToByteArray, or the output is incomplete.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushCryptoStream(object stream)
		{
			((CryptoStream)stream).FlushFinalBlock();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToByteArray(object stream)
		{
			return ((MemoryStream)stream).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader)
		{
			((BinaryReader)reader).Close();
		}

		/// <summary>
		/// Reads 4 bytes from startIndex in the machine's byte order, which is little-endian on x86
		/// and x64. It throws if fewer than 4 bytes remain.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32At(object bytes, int startIndex)
		{
			return BitConverter.ToInt32((byte[])bytes, startIndex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEncodingString(object encoding, object bytes, int index, int count)
		{
			return ((Encoding)encoding).GetString((byte[])bytes, index, count);
		}
		
		internal static bool IsAlwaysTrue()
		{
			return true;
		}
		
		internal static bool IsAlwaysFalse()
		{
			return false;
		}
	}
}

namespace Support
{
	/// <summary>
	/// Initialize has an empty body, so every constructor in this file that calls it gets no extra
	/// work from the call.
	/// </summary>
	internal class Helper
	{
		private static bool s_Initialized = false;

		internal static void Initialize()
		{
		}

		public Helper()
		{
		}
	}
}

#pragma warning restore 1591
