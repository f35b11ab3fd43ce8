using System.Management;


namespace Cyrerio.Application
{
    /// <summary>
    /// Explicit values fix the numbers: Unknown 0, Offline 1, Online 2.
    /// </summary>
    public enum PrinterStatus
    {
        /// <summary>
        /// 알수 없음 (Unknown)
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 연결 안됨 (Offline)
        /// </summary>
        Offline = 1,
        /// <summary>
        /// 연결됨 (Online)
        /// </summary>
        Online = 2
    }
}
