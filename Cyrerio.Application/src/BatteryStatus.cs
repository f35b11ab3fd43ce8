using System.Management;

namespace Cyrerio.Application
{
    /// <summary>
    /// Explicit values keep Suitable at 0 and Low at 1, whatever the declaration order.
    /// </summary>
    public enum BatteryStatus
    {
        /// <summary>
        /// 충분한 전력량
        /// </summary>
        Suitable = 0,
        /// <summary>
        /// 부족한 전력량
        /// </summary>
        Low = 1,

    }
}
