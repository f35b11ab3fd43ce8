/*
 * Event data reporting that a printer firmware update has ended; the success flag is fixed at
 * construction and cannot change afterwards.
 */
using System;

namespace Cyrerio.Application.Event
{
    /// <summary>
    /// プリンタのファームウェアアップデートが終了した
    /// </summary>
    public class FirmwareUpdateFinish : EventArgs
    {
        /// <summary>
        /// アップデートに成功しているか
        /// </summary>
        public bool Success { get; }

        public FirmwareUpdateFinish(bool success) : base()
        {
            Success = success;
        }
    }
}
