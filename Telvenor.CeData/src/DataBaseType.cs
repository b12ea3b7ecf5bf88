namespace Telvenor.CeData
{
	/// <summary>
	/// DataBaseTürü enum'dur. İçeriği 1:SqlServer 2:Oracle
	/// </summary>
	public enum DataBaseTürü : int
	{
		/// <summary>
		/// SqlServerCE ya da de Full SqlServer.
		/// </summary>
		Sql = 1,

		/// <summary>
		/// Oracle
		/// </summary>
		Oracle = 2
	}
}
