/*
 * Event argument types that carry a sticky position, a paper, a theme or a layer to subscribers of
 * the model and view-model change events; each one is read-only after construction.
 */
using System;
using System.Drawing;
using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using static Cyrerio.Application.ViewModel.LayerViewModel;

namespace Cyrerio.Application.Event
{
    public class StickyEventArgs : EventArgs
    {
        public StickyModel.StickyType StickyType { get; }

        public StickyEventArgs(StickyModel.StickyType stickyType)
        {
            StickyType = stickyType;
        }
    }

    public class PaperEventArgs : EventArgs
    {
        public PaperModel PaperModel { get; }

        public PaperEventArgs(PaperModel paperModel)
        {
            PaperModel = paperModel;
        }
    }

    public class ThemeEventArgs : EventArgs
    {
        public ThemeModel ThemeModel { get; }

        public ThemeEventArgs(ThemeModel themeModel)
        {
            ThemeModel = themeModel;
        }
    }

    public class LayerEventArgs : EventArgs
    {
        public LayerType LayerType { get; }
        public LayerModel LayerModel { get; }

        /// <summary>
        /// The layer kind is taken from the runtime subtype of the model, so subscribers can switch
        /// on LayerType without casting; any LayerModel subclass other than the three checked here
        /// makes the constructor throw.
        /// </summary>
        public LayerEventArgs(LayerModel layerModel)
        {
            LayerModel = layerModel;

            if (LayerModel is TemplateLayerModel)
            {
                LayerType = LayerType.Template;
            }
            else if (LayerModel is ImageLayerModel)
            {
                LayerType = LayerType.Image;
            }
            else if (LayerModel is TextLayerModel)
            {
                LayerType = LayerType.Text;
            }
            else
            {
                throw new InvalidOperationException("Not handled layer type");
            }
        }
    }
}
