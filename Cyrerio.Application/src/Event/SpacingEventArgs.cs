/*
 * Event data that hands listeners the TextLayerModel whose line and character spacing changed, so
 * they read the spacing values from that model.
 */
using Cyrerio.Application.Model;
using System;

namespace Cyrerio.Application.Event
{
    /// <summary>
    /// テキストレイヤの行間、字間の値を伝えるイベント
    /// </summary>
    public class SpacingEventArgs : EventArgs
    {
        public TextLayerModel TextLayerModel { get; }

        public SpacingEventArgs(TextLayerModel textlayerModel)
        {
            this.TextLayerModel = textlayerModel;
        }
    }
}
