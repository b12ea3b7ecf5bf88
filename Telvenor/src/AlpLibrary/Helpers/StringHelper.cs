namespace AlpLibrary.Helpers
{
    public static class StringHelper
    {
        /// <summary>
        /// Tablo adı ile yılı arasındaki metin (Cari_2026).
        /// </summary>
        public const string DbYilKodu = "_";
    }
}
