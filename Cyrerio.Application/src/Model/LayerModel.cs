/*
 * Abstract base for every layer: it keeps the owning LayerViewModel and a location, and Remove
 * hands the layer back to that view model, which unlinks it and raises LayerRemoved.
 */
using Cyrerio.Application.ViewModel;

namespace Cyrerio.Application.Model
{
    public abstract class LayerModel
    {
        private LayerViewModel layerViewModel;
        public (int X, int Y) Location;

        public LayerModel(LayerViewModel layerViewModel, (int X, int Y) location)
        {
            this.layerViewModel = layerViewModel;
            Location = location;
        }

        public void Remove()
        {
            layerViewModel.RemoveLayer(this);
        }
    }
}
