/*
 * Reads the version 1 memo JSON into a memo view model and a layer view model through a
 * forward-only JsonTextReader. MemoReader calls the public Read methods with the reader positioned
 * on a top-level property name. Each method reads that property's value and leaves the reader just
 * past it. Nested objects are read by loops that stop at the first EndObject they meet. Every
 * helper must therefore consume exactly its own object, or the calling loop would end early.
 */
using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using Newtonsoft.Json;
using System;

namespace Cyrerio.Application.Module
{
    class MemoReaderV1 : IMemoReaderV
	{
		private MemoViewModel memoViewModel;
		private LayerViewModel layerViewModel;

		public MemoReaderV1(ref MemoViewModel memoViewModel, ref LayerViewModel layerViewModel)
		{
			this.memoViewModel = memoViewModel;
			this.layerViewModel = layerViewModel;
		}

		public void ReadId(ref JsonTextReader jsonReader)
		{
			// A null Id throws JsonReaderException, and a string that is not a GUID makes
			// Guid.Parse throw FormatException.
			memoViewModel.Id = Guid.Parse(jsonReader.ReadAsString() ?? throw new JsonReaderException("'Id' cannot be null"));
		}

		public void ReadThumbnail(ref JsonTextReader jsonReader)
		{
			// ReadAsBytes decodes the base64 string that JsonTextWriter produces for a byte array;
			// a JSON null gives a null thumbnail.
			memoViewModel.Thumbnail = jsonReader.ReadAsBytes();
		}

		public void ReadConfiguration(ref JsonTextReader jsonReader)
		{
			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var jsonValue = jsonReader.Value as string;
					switch (jsonValue)
					{
						case "Paper":
							ReadPaperSize(ref jsonReader);
							break;
						case "Sticky":
							// If the string is null or is not a StickyType name, TryParse fails
							// and the enum's default value is still assigned. Theme below behaves
							// the same way.
							Enum.TryParse(jsonReader.ReadAsString(), out StickyModel.StickyType stickyType);
							memoViewModel.CurrentSticky = stickyType;
							break;
						case "Theme":
							Enum.TryParse(jsonReader.ReadAsString(), out ThemeModel.ThemeType themeType);
							memoViewModel.ColorTheme = themeType;
							break;
						case "Date":
							// Date is required: a null value throws, unlike Sticky and Theme,
							// which fall back silently.
							memoViewModel.Date = jsonReader.ReadAsDateTime() ?? throw new JsonReaderException("fail to read 'Date'");
							break;
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndObject)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Width or height missing or null falls back to 72 mm. The paper model is only
		/// built once the closing brace of Paper is reached.
		/// </summary>
		private void ReadPaperSize(ref JsonTextReader jsonReader)
		{
			// The locals are nullable so that an explicit JSON null returned by ReadAsDouble can
			// be stored and still be replaced by the ?? fallback.
			double? width = PaperModel.Inch72mm;
			double? height = PaperModel.Inch72mm;

			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var jsonValue = jsonReader.Value as string;
					switch (jsonValue)
					{
						case "Width":
							width = jsonReader.ReadAsDouble();
							break;
						case "Height":
							height = jsonReader.ReadAsDouble();
							break;
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndObject)
				{
					memoViewModel.CurrentPaper = new PaperModel(width ?? PaperModel.Inch72mm, height ?? PaperModel.Inch72mm);
					break;
				}
			}
		}

		public void ReadLayers(ref JsonTextReader jsonReader)
		{
			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var propertyValue = jsonReader.Value as string;
					// Only Type starts a layer, so each layer object must list Type before its
					// other properties; MemoWriter writes it first. Any properties seen before
					// Type are ignored.
					if (propertyValue.Equals("Type"))
					{
						// An unknown type string matches no case, so that layer is skipped and its
						// remaining properties are passed over by this loop.
						var type = jsonReader.ReadAsString();
						switch (type)
						{
							case "Template":
								// Each layer starts with a zero location and null content.
								// ReadLayer fills in what the file provides, and the layer is then
								// added in file order.
								TemplateLayerModel templateLayerModel = new TemplateLayerModel(layerViewModel, (0, 0), null);
								ReadLayer(ref jsonReader, ref templateLayerModel);
								layerViewModel.AddLayer(templateLayerModel);
								break;
							case "Image":
								ImageLayerModel imageLayerModel = new ImageLayerModel(layerViewModel, (0, 0), (0, 0), null);
								ReadLayer(ref jsonReader, ref imageLayerModel);
								layerViewModel.AddLayer(imageLayerModel);
								break;
							case "Text":
								TextLayerModel textLayerModel = new TextLayerModel(layerViewModel, (0, 0), null, null);
								ReadLayer(ref jsonReader, ref textLayerModel);
								layerViewModel.AddLayer(textLayerModel);
								break;
						}
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndArray)
				{
					// Only the Layers array's closing bracket ends this loop; each layer's
					// EndObject has already been consumed by ReadLayer.
					break;
				}
			}
		}

		private void ReadLayer(ref JsonTextReader jsonReader, ref TemplateLayerModel templateLayerModel)
		{
			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var propertyValue = jsonReader.Value as string;
					switch (propertyValue)
					{
						case "Location":
							ReadLocation(ref jsonReader, templateLayerModel);
							break;
						case "Image":
							templateLayerModel.ImageByte = jsonReader.ReadAsBytes();
							break;
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndObject)
				{
					// This EndObject closes the layer, because ReadLocation has already consumed
					// the closing brace of the nested Location object.
					break;
				}
			}
		}

		private void ReadLayer(ref JsonTextReader jsonReader, ref ImageLayerModel imageLayerModel)
		{
			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var propertyValue = jsonReader.Value as string;
					switch (propertyValue)
					{
						case "Location":
							ReadLocation(ref jsonReader, imageLayerModel);
							break;
						case "Size":
							// Size is a nested object like Location, and ReadSize consumes all of
							// it, closing brace included.
							ReadSize(ref jsonReader, imageLayerModel);
							break;
						case "Image":
							imageLayerModel.ImageByte = jsonReader.ReadAsBytes();
							break;
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndObject)
				{
					break;
				}
			}
		}

		private void ReadSize(ref JsonTextReader jsonReader, ImageLayerModel imageLayerModel)
		{
			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var propertyValue = jsonReader.Value as string;
					switch (propertyValue)
					{
						case "Width":
							// Width is stored in Size.X and Height in Size.Y; a null value becomes
							// 0.
							imageLayerModel.Size.X = jsonReader.ReadAsInt32() ?? default;
							break;
						case "Height":
							imageLayerModel.Size.Y = jsonReader.ReadAsInt32() ?? default;
							break;
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndObject)
				{
					break;
				}
			}
		}

		private void ReadLayer(ref JsonTextReader jsonReader, ref TextLayerModel textLayerModel)
		{
			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var propertyValue = jsonReader.Value as string;
					switch (propertyValue)
					{
						case "Location":
							ReadLocation(ref jsonReader, textLayerModel);
							break;
						case "Text":
							// The plain text and the RTF form are stored separately, and a null
							// value is assigned as it is.
							textLayerModel.Text = jsonReader.ReadAsString();
							break;
						case "Rtf":
							textLayerModel.Rtf = jsonReader.ReadAsString();
							break;
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndObject)
				{
					break;
				}
			}
		}

		private void ReadLocation(ref JsonTextReader jsonReader, LayerModel layerModel)
		{
			while (jsonReader.Read())
			{
				if (jsonReader.TokenType == JsonToken.PropertyName)
				{
					var propertyValue = jsonReader.Value as string;
					switch (propertyValue)
					{
						case "X":
							// A null coordinate becomes 0, and a missing one keeps the zero the
							// layer was created with.
							layerModel.Location.X = jsonReader.ReadAsInt32() ?? default;
							break;
						case "Y":
							layerModel.Location.Y = jsonReader.ReadAsInt32() ?? default;
							break;
					}
				}
				else if (jsonReader.TokenType == JsonToken.EndObject)
				{
					break;
				}
			}
		}
	}
}
