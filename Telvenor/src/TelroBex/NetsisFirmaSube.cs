/*
 * Carries two string values, SubeKodu and SubeAd, as plain get/set properties over private fields,
 * with no validation or conversion.
 */
namespace TelroBex
{
    public class NetsisFirmaSube
    {
        /// <summary>
        /// Assigns nothing, so both properties read as null until set.
        /// </summary>
        public NetsisFirmaSube()
        {
        }

        private string _subeKodu;
        private string _subeAd;

        public string SubeKodu
        {
            get { return _subeKodu; }
            set { _subeKodu = value; }
        }
        public string SubeAd
        {
            get { return _subeAd; }
            set { _subeAd = value; }
        }
    }
}
