/*
 * Layer that holds a template image as bytes; LayerViewModel keeps at most one and places it at
 * the head of the layer list.
 */
using Cyrerio.Application.ViewModel;

namespace Cyrerio.Application.Model
{
    public class TemplateLayerModel : LayerModel
    {
        public byte[] ImageByte;

        public TemplateLayerModel(LayerViewModel layerViewModel, (int X, int Y) location, byte[] imageByte) : base(layerViewModel, location)
        {
            ImageByte = imageByte;
        }
    }
}
