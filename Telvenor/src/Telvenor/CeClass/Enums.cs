/*
 * Declares five enums and no logic, so what each value means rests on the code that reads it.
 */
namespace Telvenor.CeClass 
{
    /// <summary>
    /// Members take implicit values from zero in declared order, so inserting or reordering one
    /// changes the number every later member casts to.
    /// </summary>
    public enum TelvenorKısıt
    {
        IleBasliyan,
        IleBiten,
        Arasında,
        Eşit,
        Benziyor,
        Büyük,
        Kücük,
        BüyükEsit,
        KücükEsik,

    }
    public enum TelvenorObjectTip
    {
        Sayısal,
        AlfaSayısal,
        Logical,
        Tarih,
    }

    public enum TelvenorDBType
    {
        dbbigint,
        dbbinary,
        dbbit,
        dbchar,
        dbdatetime,
        dbdecimal,
        dbfloat,
        dbimage,
        dbint,
        dbmoney,
        dbnchar,
        dbntext,
        dbnumeric,
        dbnvarchar,
        dbnvarchar_MAX,
        dbreal,
        dbsmalldatetime,
        dbsmallint,
        dbsmallmoney,
        dbsql_variant,
        dbtext,
        dbtimestamp,
        dbtinyint,
        dbvarbinary,
        dbvarbinary_MAX,
        dbvarchar,
        dbvarchar_MAX,
        dbxml
    }

    public enum FirmaBaglantiTipi
    {
        Offline,
        Online,
        Web,
    }
    /// <summary>
    /// Values start at 1, so default(SqlHedefTipi) is 0, which matches no member.
    /// </summary>
    public enum SqlHedefTipi
    {
        Server = 1,
        Mobil = 2,
        ServerMobil = 3,
        MobilServer = 4,
    }
}
