using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Telvenor.CeOrtak
{
    public sealed class Platform
    {

        #region PInvoke class

        public class PInvoke
        {
            /// <summary>
            /// Platformu öğrenmek için gerekli olan Enum'dır.
            /// </summary>
            public enum SystemParametersInfoActions : int
            {
                /// <summary>
                /// These codes are passed as uiAction and must match the values coredll expects.
                /// </summary>
                SPI_GETPLATFORMTYPE = 0x101,
                SPI_GETOEMINFO = 0x102,
            }

            /// <summary>
            /// Process parametrelerini almak veya değiştirmek için PInvoke'dür.
            /// </summary>
            /// <param name="uiAction">Bilgi yada ayar.</param>
            /// <param name="uiParam">Parametre alanı.</param>
            /// <param name="pvParam">Ayar veya bilgi için parametreler.</param>
            /// <param name="fWinIni">Kalıcı ya da Kalıcı olmasın seçeneği.</param>
            /// <returns>Geriye dönen sonuç.</returns>
            [DllImport("Coredll.dll", EntryPoint = "SystemParametersInfoW",
                CharSet = CharSet.Unicode)]
            public static extern int SystemParametersInfo4Strings(uint uiAction,
                uint uiParam, StringBuilder pvParam, uint fWinIni);

            /// <summary>
            /// Platform tipi öğrenilir.
            /// </summary>
            /// <returns>Ce Plathofmu.</returns>
            public string GetPlatformType()
            {
                StringBuilder s = new StringBuilder(50);
                // The buffer's capacity is passed as uiParam so the OS knows how many UTF-16
                // characters it may write; a zero return means the query failed.
                if (0 == SystemParametersInfo4Strings(
                        (uint)SystemParametersInfoActions.SPI_GETPLATFORMTYPE,
                        (uint)s.Capacity, s, 0))
                {
                    throw new Exception("SPI_GETPLATFORMTYPE failed");
                }

                return s.ToString();
            }
        }

        #endregion

        #region PlatformDetection class

        /// <summary>
        /// Answers device questions by querying the OS on each call; nothing is cached.
        /// </summary>
        public class PlatformDetection
        {
            private PInvoke p;

            /// <summary>
            /// OEM'de bilgisi verir.
            /// </summary>
            /// <returns>OEM info.</returns>
            public string GetOemInfo()
            {
                string OemInfo;
                try
                {
                    StringBuilder s = new StringBuilder(200);
                    int iStatus = PInvoke.SystemParametersInfo4Strings(
                        (uint)PInvoke.SystemParametersInfoActions.SPI_GETOEMINFO,
                        100, s, 0);
                    // A zero status means the query failed, as in GetPlatformType.
                    if (iStatus == 0)
                        throw new Exception("SPI_GETOEMINFO failed");
                    // Surrounding whitespace is removed from the OEM text before it is returned.
                    OemInfo = s.ToString().Trim();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return OemInfo;
            }

            /// <summary>
            /// Ce Aygıtının Pocket PC olduğunu belirtir.
            /// </summary>
            /// <returns>Ce Aygıtı Pocket Pc ise True; değilse False.</returns>
            public bool IsPocketPC()
            {
                bool IsPocketPC;

                try
                {
                    // The comparison is exact and case-sensitive, so any other platform string
                    // gives false; a failed query raises an exception instead of returning false.
                    IsPocketPC = p.GetPlatformType() ==
                        "PocketPC";
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return IsPocketPC;
            }

            /// <summary>
            /// Ce Aygıtının Smartphone olduğunu belirtir.
            /// </summary>
            /// <returns>Ce Aygıtı Smartphone ise True; değilse False.</returns>
            public bool IsSmartphone()
            {
                bool IsSmartphone;

                try
                {
                    // Same exact match as IsPocketPC; a device can satisfy at most one of the two
                    // checks.
                    IsSmartphone = p.GetPlatformType() ==
                        "SmartPhone";
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return IsSmartphone;
            }

            public PlatformDetection()
            {
                // The platform queries in IsPocketPC and IsSmartphone call through this instance,
                // so it must exist before either is used.
                p = new PInvoke();
            }
        }

        #endregion

    }
}
