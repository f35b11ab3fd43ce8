/*
 * Serializes a memo to indented JSON at a given path, in the version 1 layout that MemoReaderV1
 * reads back. Write opens the file and sets the shared writer field. It then writes Version, Id,
 * Thumbnail, Configuration and Layers in that order, and the private helpers append to the same
 * writer. The helpers are only usable while Write's using block is open.
 */
using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Cyrerio.Application.Module
{
	class MemoWriter
	{
		/// <summary>
		/// Written as the first root property, so MemoReader finds it before any EndObject when it
		/// chooses a reader.
		/// </summary>
		private const int version = 1;

		private string path;

		private JsonTextWriter writer;

		public MemoWriter(string path)
		{
			this.path = path;
		}

		public void Write(Guid id, byte[] thumbnail, MemoManager.MemoConfiguration configuration, LinkedList<LayerModel> layers)
		{
			// StreamWriter(path) replaces any existing file. Disposing the JsonTextWriter at the
			// end of the block also closes the underlying stream.
			using (writer = new JsonTextWriter(new StreamWriter(path)))
			{
				writer.Formatting = Formatting.Indented;

				// Memo : Root object
				writer.WriteStartObject();

				// Version : Int
				writer.WritePropertyName("Version"); writer.WriteValue(version);

				// Id : Guid
				writer.WritePropertyName("Id"); writer.WriteValue(id);

				// Thumbnail : byte[]
				writer.WritePropertyName("Thumbnail"); writer.WriteValue(thumbnail);

				// Configuration : Object
				WriteMemoConfiguration(configuration);

				// Layers : Array
				WriteLayers(layers);

				writer.WriteEndObject();
			}
		}

		private void WriteLayers(LinkedList<LayerModel> layers)
		{
			writer.WritePropertyName("Layers");
			writer.WriteStartArray();
			// Layers are written in linked-list order, and MemoReaderV1 adds them back in that
			// same order.
			foreach (var layer in layers)
			{
				if (layer is TemplateLayerModel)
				{
					WriteTemplateLayer(layer as TemplateLayerModel);
				}
				else if (layer is ImageLayerModel)
				{
					WriteImageLayer(layer as ImageLayerModel);
				}
				else if (layer is TextLayerModel)
				{
					WriteTextLayer(layer as TextLayerModel);
				}
				else
				{
					// Any other LayerModel subtype throws here, while the file is already open and
					// partly written.
					throw new InvalidDataException("Not handled layer.");
				}
			}
			writer.WriteEndArray();
		}

		private void WriteTemplateLayer(TemplateLayerModel templateLayer)
		{
			writer.WriteStartObject();
			WriteLayer(templateLayer);
			// A byte array is written as a base64 string, which MemoReaderV1 decodes again with
			// ReadAsBytes.
			writer.WritePropertyName("Image");  writer.WriteValue(templateLayer.ImageByte);
			writer.WriteEndObject();
		}
		private void WriteImageLayer(ImageLayerModel imageLayer)
		{
			writer.WriteStartObject();
			WriteLayer(imageLayer);
			WriteSize(imageLayer.Size);
			writer.WritePropertyName("Image"); writer.WriteValue(imageLayer.ImageByte);
			writer.WriteEndObject();
		}

		/// <summary>
		/// Tuple elements match by position, so the first element of ImageLayerModel.Size is
		/// written as Width and read back into Size.X.
		/// </summary>
		private void WriteSize((int Width, int Height) size)
		{
			writer.WritePropertyName("Size");
			writer.WriteStartObject();
			writer.WritePropertyName("Width"); writer.WriteValue(size.Width);
			writer.WritePropertyName("Height"); writer.WriteValue(size.Height);
			writer.WriteEndObject();
		}

		private void WriteTextLayer(TextLayerModel textLayer)
		{
			writer.WriteStartObject();
			WriteLayer(textLayer);
			writer.WritePropertyName("Text"); writer.WriteValue(textLayer.Text);
			writer.WritePropertyName("Rtf"); writer.WriteValue(textLayer.Rtf);
			writer.WriteEndObject();
		}

		private void WriteLayerType(LayerViewModel.LayerType type)
		{
			// Convert.ToString on the enum gives its name, such as "Template", which is the exact
			// string MemoReaderV1 switches on.
			writer.WritePropertyName("Type"); writer.WriteValue(Convert.ToString(type));
		}

		private void WriteLayer(LayerModel layer)
		{
			// Type is written before Location because the reader only starts a layer when it meets
			// the Type property.
			if (layer is TemplateLayerModel)
			{
				WriteLayerType(LayerViewModel.LayerType.Template);
			}
			else if (layer is ImageLayerModel)
			{
				WriteLayerType(LayerViewModel.LayerType.Image);
			}
			else if (layer is TextLayerModel)
			{
				WriteLayerType(LayerViewModel.LayerType.Text);
			}
			else
			{
				throw new InvalidDataException("Not handled layer.");
			}

			WriteLocation(layer.Location);
		}

		private void WriteLocation((int X, int Y) location)
		{
			writer.WritePropertyName("Location");
			writer.WriteStartObject();
			writer.WritePropertyName("X"); writer.WriteValue(location.X);
			writer.WritePropertyName("Y"); writer.WriteValue(location.Y);
			writer.WriteEndObject();
		}

		private void WriteMemoConfiguration(MemoManager.MemoConfiguration configuration)
		{
			writer.WritePropertyName("Configuration");
			writer.WriteStartObject();
			WritePaperSize(configuration.Paper);
			writer.WritePropertyName("Sticky"); writer.WriteValue(configuration.Sticky);
			writer.WritePropertyName("Theme"); writer.WriteValue(configuration.Theme);
			writer.WritePropertyName("Date"); writer.WriteValue(configuration.Date);
			writer.WriteEndObject();
		}

		private void WritePaperSize((double Width, double Height) paper)
		{
			writer.WritePropertyName("Paper");
			writer.WriteStartObject();
			writer.WritePropertyName("Width"); writer.WriteValue(paper.Width);
			writer.WritePropertyName("Height"); writer.WriteValue(paper.Height);
			writer.WriteEndObject();
		}
	}
}
