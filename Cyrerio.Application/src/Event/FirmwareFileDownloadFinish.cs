/*
 * Event data reporting that a firmware file download has ended, with a flag set once in the
 * constructor telling whether it succeeded.
 */
using System;

namespace Cyrerio.Application.Event
{
    /// <summary>
    /// ファームウェアファイルのダウンロードが終了した
    /// </summary>
    public class FirmwareFileDownloadFinish : EventArgs
    {
        /// <summary>
        /// ダウンロードに成功しているか
        /// </summary>
        public bool Success { get; }

        public FirmwareFileDownloadFinish(bool success) : base()
        {
            Success = success;
        }
    }
}
