namespace Telvenor.CeData
{
	/// <summary>
	/// Trace işleminin tipi
	/// </summary>
	public enum TraceTipi
	{
		/// <summary>
		/// Tek sql komutunu çalıştırıldı.
		/// </summary>
		Komut = 0,

		/// <summary>
		/// Bir tabloyu string olarak kaydetti.
		/// </summary>
		TableDataTable,

		/// <summary>
		/// Bir Stored Procedure cağırıldı.
		/// </summary>
		KomutProcedure,

		/// <summary>
		/// Bir işlemi Başlatıp, istenirse işlemi sonlandırıp, istenirse Rollback işlemi yapıldı.
		/// </summary>
		Transaction,

		/// <summary>
		/// Diğer
		/// </summary>
		Diger
	}
}
