/*
 * Contract for a view that carries a readable, settable LayerModel.
 */
using Cyrerio.Application.Model;

namespace Cyrerio.Application.View
{
    public interface ILayerView
    {
        LayerModel LayerModel { get; set; }
    }
}
