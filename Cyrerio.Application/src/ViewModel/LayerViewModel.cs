/*
 * Keeps the ordered layer list of a memo, from the template layer at the head through the image
 * layers to the text layer at the tail, and raises events when layers are added, removed or
 * reordered or when text spacing changes. The constructor creates a template and a text layer, and
 * adding either kind replaces the previous one. Image layers are inserted just before the text
 * layer and can only be swapped among themselves.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Cyrerio.Application.Model;
using Cyrerio.Application.Event;

namespace Cyrerio.Application.ViewModel
{
    public class LayerViewModel
    {
        public enum LayerType
        {
            Template, Image, Text
        }

        public event EventHandler<SpacingEventArgs> SpacingChanged;

        public LinkedList<LayerModel> Layers { get; private set; }
        public TemplateLayerModel TemplateLayer { get; private set; }
        public TextLayerModel TextLayer { get; private set; }

        public event EventHandler<LayerEventArgs> LayerAdded;
        public event EventHandler<LayerEventArgs> LayerRemoved;
        public event EventHandler<LayerChanged> LayerChanged;

        public LayerViewModel()
        {
            Layers = new LinkedList<LayerModel>();

            // Both placeholders must exist before any image is added, because
            // AddLayer(ImageLayerModel) inserts relative to the text layer's node.
            AddTemplateLayer((0, 0), null);
            AddTextLayer((0, 0), null, null);
        }

        public void SettingSpacing(byte rule, int value)
        {
            TextLayer.SetSpacing(rule, value);
            SpacingChanged?.Invoke(this, new SpacingEventArgs(TextLayer));

        }

        public void AddImageLayer((int X, int Y) location, (int X, int Y) size, byte[] imageByte)
        {
            ImageLayerModel layerModel = new ImageLayerModel(this, location, size, imageByte);

            AddLayer(layerModel);
        }

        public void AddLayer(ImageLayerModel imageLayer)
        {
            // The newest image goes directly before the text layer, e.g. [Template, A, Text]
            // becomes [Template, A, B, Text].
            Layers.AddBefore(Layers.Find(TextLayer), imageLayer);

            LayerAdded?.Invoke(this, new LayerEventArgs(imageLayer));
        }

        public void AddTemplateLayer((int X, int Y) location, byte[] imageByte)
        {
            TemplateLayerModel layerModel = new TemplateLayerModel(this, location, imageByte);

            AddLayer(layerModel);
        }

        public void AddLayer(TemplateLayerModel templateLayer)
        {
            if (TemplateLayer != null)
            {
                // The replaced layer is unlinked without a LayerRemoved event; only LayerAdded is
                // raised, for the new one.
                Layers.Remove(TemplateLayer);
            }

            TemplateLayer = templateLayer;
            Layers.AddFirst(templateLayer);

            LayerAdded?.Invoke(this, new LayerEventArgs(TemplateLayer));
        }

        public void AddTextLayer((int X, int Y) location, string text, string rtf)
        {
            TextLayerModel layerModel = new TextLayerModel(this, location, text, rtf);

            AddLayer(layerModel);
        }

        public void AddLayer(TextLayerModel textLayer)
        {
            if (TextLayer != null)
            {
                Layers.Remove(TextLayer);
            }

            TextLayer = textLayer;
            Layers.AddLast(textLayer);

            LayerAdded?.Invoke(this, new LayerEventArgs(TextLayer));
        }

        public void RemoveLayer(LayerModel layer)
        {
            Layers.Remove(layer);

            LayerRemoved?.Invoke(this, new LayerEventArgs(layer));
        }

        public void SwapImgLayer(IntPtr thisHandle, ImageLayerModel thisImgLayerModel, bool most, bool forward)
        {
            // Forward moves towards the text layer, and a move happens only when the neighbour in
            // that direction is an image, so images never pass the template or text layer. With
            // [T, A, B, C, X], moving A forward gives [T, B, A, C, X]; A most-forward targets
            // Last.Previous (C) and gives [T, B, C, A, X]; C most-backward targets First.Next (A)
            // and gives [T, C, A, B, X]. LayerChanged is raised, with a null sender, only when a
            // move happened.
            if (forward)
            {
                if (Layers.Find(thisImgLayerModel).Next.Value is ImageLayerModel)
                {
                    if (most)
                    {
                        SwapModelLinkedlist(Layers.Find(thisImgLayerModel).Value, Layers.Last.Previous.Value, forward);
                    }
                    else
                    {
                        SwapModelLinkedlist(Layers.Find(thisImgLayerModel).Value, Layers.Find(thisImgLayerModel).Next.Value, forward);
                    }
                    LayerChanged?.Invoke(null, new LayerChanged(thisHandle, most, forward));
                }
            }
            else
            {
                if (Layers.Find(thisImgLayerModel).Previous.Value is ImageLayerModel)
                {
                    if (most)
                    {
                        SwapModelLinkedlist(Layers.Find(thisImgLayerModel).Value, Layers.First.Next.Value, forward);
                    }
                    else
                    {
                        SwapModelLinkedlist(Layers.Find(thisImgLayerModel).Value, Layers.Find(thisImgLayerModel).Previous.Value, forward);
                    }
                    LayerChanged?.Invoke(null, new LayerChanged(thisHandle, most, forward));
                }
            }
        }

        /// <summary>
        /// The target is passed in as a value captured before removal, so targets such as
        /// Last.Previous refer to the list as it was before this layer was unlinked.
        /// </summary>
        public void SwapModelLinkedlist(LayerModel thisLayerModel, LayerModel swapLayerModel, bool forward)
        {
            Layers.Remove(thisLayerModel);

            if (forward)
            {
                Layers.AddAfter(Layers.Find(swapLayerModel), thisLayerModel);
            }
            else
            {
                Layers.AddBefore(Layers.Find(swapLayerModel), thisLayerModel);
            }
        }
    }
}
