/*
 * Reads a version 0 memo from a JSON token stream and writes what it finds into the MemoViewModel
 * and LayerViewModel given to the constructor. ReadValues walks the stream and, at each "$type"
 * property, picks a reader by a substring of the type name: configuration, layer or thumbnail.
 * Each of those readers advances the same JsonTextReader to the end of its object, so control
 * returns to ReadValues just past that object and scanning resumes. Layer readers build an empty
 * model, fill its position, size, image or text, and then add it to the layer view model.
 */
using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using Newtonsoft.Json;
using System;
using System.Drawing;

namespace Cyrerio.Application.Module
{
    /// <summary>
    /// Version0のメモを読み込む
    /// </summary>
    internal class MemoReaderV0 : IMemoReaderV
    {
        /// <summary>
        /// メモビューモデル
        /// </summary>
        private MemoViewModel memoViewModel;

        /// <summary>
        /// レイヤビューモデル
        /// </summary>
        private LayerViewModel layerViewModel;

        /// <summary>
        /// Keeps the two view models it was given; every value read is assigned straight into them.
        /// </summary>
        public MemoReaderV0(ref MemoViewModel memoViewModel, ref LayerViewModel layerViewModel)
        {
            this.memoViewModel = memoViewModel;
            this.layerViewModel = layerViewModel;
        }

        /// <summary>
        /// 各データを取得して、ビューモデルに代入する
        /// </summary>
        public void ReadValues(ref JsonTextReader jsonReader)
        {
            // Reads until the first end-of-array token this loop sees; properties of objects whose
            // type matches no branch are just stepped over token by token.
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName && (jsonReader.Value as string).Equals("$type"))
                {
                    // After ReadAsString the reader's Value holds the type name, which ReadLayers
                    // checks again to choose the layer kind.
                    string type = jsonReader.ReadAsString();

                    // Branches are tried in this order, so a type name containing both "Config"
                    // and "Layer" goes to ReadConfiguration.
                    if (type.Contains("Config"))    //設定データ
                    {
                        ReadConfiguration(ref jsonReader);
                        continue;
                    }
                    else if (type.Contains("Layer"))    //レイヤ
                    {
                        ReadLayers(ref jsonReader);
                        continue;
                    }
                    else if (type.Contains("Thumbnail"))    //サムネイル
                    {
                        ReadThumbnail(ref jsonReader);
                        continue;
                    }
                }
                else if (jsonReader.TokenType == JsonToken.EndArray)
                {
                    break;
                }
            }
        }

        public void ReadId(ref JsonTextReader jsonReader)
        {

        }

        /// <summary>
        /// 設定データを読み込む
        /// </summary>
        public void ReadConfiguration(ref JsonTextReader jsonReader)
        {
            // Reads property by property and stops at the first end of an object it meets;
            // unrecognised properties are skipped.
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName)
                {
                    if ((jsonReader.Value as string).Equals("Paper"))
                    {
                        // Paper is given as a name such as "p80x104mm", mapped by ReadPaper.
                        ReadPaper(jsonReader.ReadAsString());
                    }
                    else if ((jsonReader.Value as string).Equals("Sticky"))
                    {
                        // TryParse accepts a member name or a number; when it fails, result is the
                        // enum's default value and that is still assigned.
                        Enum.TryParse(jsonReader.ReadAsString(), out StickyModel.StickyType result);
                        memoViewModel.CurrentSticky = result;
                    }
                    else if ((jsonReader.Value as string).Equals("Color"))
                    {
                        Enum.TryParse(jsonReader.ReadAsString(), out ThemeModel.ThemeType result);
                        memoViewModel.ColorTheme = result;
                    }
                    else if ((jsonReader.Value as string).Equals("LastDate"))
                    {
                        // LastDate is held as a tick count, written as a number or a string; e.g.
                        // "10000000" ticks is one second after DateTime.MinValue. A missing or
                        // null value gives zero ticks, and text that is not an integer throws
                        // FormatException.
                        memoViewModel.Date = new DateTime(Convert.ToInt64(jsonReader.ReadAsString()));
                    }
                }
                else if (jsonReader.TokenType == JsonToken.EndObject)
                {
                    break;
                }
            }
        }

        private void ReadPaper(string paperType)
        {
            // An unknown paper name leaves CurrentPaper as it was; in each known name the first
            // number sets the first constructor argument and the second number the second.
            switch (paperType)
            {
                // Each value is the printable side of one of the seven default papers in inches
                // (PaperModel.Inch72mm and the others), so GetDefaultPaper knows it: 80 gives 72 mm,
                // 104 gives 96 mm, 56 gives 48 mm, and the index paper's 20 gives 20 mm.
                case "p80x80mm":
                    memoViewModel.CurrentPaper = new PaperModel(PaperModel.Inch72mm, PaperModel.Inch72mm);
                    break;
                case "p80x104mm":
                    memoViewModel.CurrentPaper = new PaperModel(PaperModel.Inch72mm, PaperModel.Inch96mm);
                    break;
                case "p104x80mm":
                    memoViewModel.CurrentPaper = new PaperModel(PaperModel.Inch96mm, PaperModel.Inch72mm);
                    break;
                case "p80x56mm":
                    memoViewModel.CurrentPaper = new PaperModel(PaperModel.Inch72mm, PaperModel.Inch48mm);
                    break;
                case "p56x80mm":
                    memoViewModel.CurrentPaper = new PaperModel(PaperModel.Inch48mm, PaperModel.Inch72mm);
                    break;
                case "p80x20mm":
                    memoViewModel.CurrentPaper = new PaperModel(PaperModel.Inch72mm, PaperModel.Inch20mm);
                    break;
                case "p20x80mm":
                    memoViewModel.CurrentPaper = new PaperModel(PaperModel.Inch20mm, PaperModel.Inch72mm);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// レイヤを読み込む
        /// </summary>
        public void ReadLayers(ref JsonTextReader jsonReader)
        {
            // Value still holds the "$type" string read in ReadValues. A layer kind not listed
            // here adds nothing.
            if ((jsonReader.Value as string).Contains("TemplateLayer"))
            {
                // Models start at location (0, 0), with zero size for images, and are filled from
                // the stream before AddLayer, so AddLayer gets them with the values already read.
                var template = new TemplateLayerModel(layerViewModel, (0, 0), null);

                ReadLayer(ref jsonReader, ref template);
                layerViewModel.AddLayer(template);
            }
            else if ((jsonReader.Value as string).Contains("ImageLayer"))
            {
                var image = new ImageLayerModel(layerViewModel, (0, 0), (0, 0), null);

                ReadLayer(ref jsonReader, ref image);
                layerViewModel.AddLayer(image);
            }
            else if ((jsonReader.Value as string).Contains("RichTextLayer"))
            {
                var text = new TextLayerModel(layerViewModel, (0, 0), null, null);

                ReadLayer(ref jsonReader, ref text);
                layerViewModel.AddLayer(text);
            }
        }

        /// <summary>
        /// テンプレートレイヤを読み込む
        /// </summary>
        private void ReadLayer(ref JsonTextReader jsonReader, ref TemplateLayerModel templateLayerModel)
        {
            // Stops at the layer's closing brace; the nested image object is consumed by ReadImage
            // up to its own end, so it does not end this loop early.
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName)
                {
                    switch (jsonReader.Value as string)
                    {
                        case "x":
                            // A null value reads as 0 through GetValueOrDefault.
                            templateLayerModel.Location.X = jsonReader.ReadAsInt32().GetValueOrDefault();
                            break;
                        case "y":
                            templateLayerModel.Location.Y = jsonReader.ReadAsInt32().GetValueOrDefault();
                            break;
                        case "image":
                            templateLayerModel.ImageByte = ReadImage(ref jsonReader);
                            break;
                        default:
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
        /// 画像レイヤを読み込む
        /// </summary>
        private void ReadLayer(ref JsonTextReader jsonReader, ref ImageLayerModel imageLayerModel)
        {
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName)
                {
                    switch (jsonReader.Value as string)
                    {
                        case "x":
                            // Stored coordinates are shifted by 12, e.g. x 50 becomes 38; a null
                            // value stays null through the subtraction and then becomes 0, not
                            // -12.
                            imageLayerModel.Location.X = (jsonReader.ReadAsInt32() - 12).GetValueOrDefault();
                            break;
                        case "y":
                            imageLayerModel.Location.Y = (jsonReader.ReadAsInt32() - 12).GetValueOrDefault();
                            break;
                        case "width":
                            // Width and height are taken without any shift, unlike the position.
                            imageLayerModel.Size.X = jsonReader.ReadAsInt32().GetValueOrDefault();
                            break;
                        case "height":
                            imageLayerModel.Size.Y = jsonReader.ReadAsInt32().GetValueOrDefault();
                            break;
                        case "image":
                            imageLayerModel.ImageByte = ReadImage(ref jsonReader);
                            break;
                        default:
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
        /// テキストレイヤを読み込む
        /// </summary>
        private void ReadLayer(ref JsonTextReader jsonReader, ref TextLayerModel textLayerModel)
        {
            // Positions here are taken unshifted, as for template layers, unlike image layers.
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName)
                {
                    switch (jsonReader.Value as string)
                    {
                        case "x":
                            textLayerModel.Location.X = jsonReader.ReadAsInt32().GetValueOrDefault();
                            break;
                        case "y":
                            textLayerModel.Location.Y = jsonReader.ReadAsInt32().GetValueOrDefault();
                            break;
                        case "text":
                            // Both the plain text and the RTF strings are assigned as read, null
                            // included.
                            textLayerModel.Text = jsonReader.ReadAsString();
                            break;
                        case "rtf":
                            textLayerModel.Rtf = jsonReader.ReadAsString();
                            break;
                        default:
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
        /// 画像をバイト配列として読み込んで返す
        /// </summary>
        private byte[] ReadImage(ref JsonTextReader jsonReader)
        {
            // Returns null if no "$value" property appears before the end of the image object;
            // with more than one, the last wins.
            byte[] image = null;

            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName && (jsonReader.Value as string).Equals("$value"))
                {
                    // ReadAsBytes decodes the Base64 string into bytes.
                    image = jsonReader.ReadAsBytes();
                }
                else if (jsonReader.TokenType == JsonToken.EndObject)
                {
                    break;
                }
            }

            return image;
        }

        /// <summary>
        /// サムネイルを読み込む
        /// </summary>
        public void ReadThumbnail(ref JsonTextReader jsonReader)
        {
            // Only the "image" property is used; the thumbnail stays as it was if none is found
            // before the object ends.
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName && (jsonReader.Value as string).Equals("image"))
                {
                    // ReadImage consumes the image object, so this loop goes on until the
                    // thumbnail object itself ends.
                    memoViewModel.Thumbnail = ReadImage(ref jsonReader);
                }
                else if (jsonReader.TokenType == JsonToken.EndObject)
                {
                    break;
                }
            }
        }
    }
}
