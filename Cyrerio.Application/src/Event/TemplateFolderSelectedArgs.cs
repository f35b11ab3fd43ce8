/*
 * Event data for a template folder selection, holding the IsMasterFolder flag passed to the
 * constructor.
 */
using System;

namespace Cyrerio.Application.Event
{
    public class TemplateFolderSelectedArgs : EventArgs
    {
        /// <summary>
        /// フォルダ選択モードか
        /// </summary>
        public bool IsMasterFolder { get; }

        public TemplateFolderSelectedArgs(bool isMasterFolder)
        {
            IsMasterFolder = isMasterFolder;
        }
    }
}
