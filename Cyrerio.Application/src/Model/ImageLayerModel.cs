/*
 * Layer that holds a positioned image as raw bytes plus its size in X and Y; LayerViewModel
 * inserts it into the layer list directly before the text layer.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Cyrerio.Application.ViewModel;

namespace Cyrerio.Application.Model
{
    public class ImageLayerModel : LayerModel
    {
        public string Name;
        public (int X, int Y) Size;
        public byte[] ImageByte;
        public ImageLayerModel(LayerViewModel layerViewModel, (int X, int Y) location, (int X, int Y) size, byte[] imageByte) : base(layerViewModel, location)
        {
            ImageByte = imageByte;
            Size = size;
        }
    }
}
