namespace Telvenor.CeData
{
    /// <summary>
    /// Trace Durumu.
    /// </summary>
    public enum TraceDurumu
    {
        /// <summary>
        /// Bekliyor.
        /// </summary>
        Waiting,

        /// <summary>
        /// Başladı.
        /// </summary>
        Basladi,

        /// <summary>
        /// Çalıştrıldı.
        /// </summary>
        Calistirildi,

        /// <summary>
        /// Tamamlandı.
        /// </summary>
        Tamamlandi,

        /// <summary>
        /// Hata.
        /// </summary>
        Hata,

        /// <summary>
        /// Diğer.
        /// </summary>
        Diger
    }
}
