/*
 * Loads a saved memo file into the given view models in two passes. The constructor scans the JSON
 * for Version and picks a matching IMemoReaderV. Read then reopens the file and routes each
 * top-level property to that reader.
 */
using Cyrerio.Application.Model;
using Cyrerio.Application.ViewModel;
using Newtonsoft.Json;
using System;
using System.IO;

namespace Cyrerio.Application.Module
{
	class MemoReader
	{
		private string path;

		private IMemoReaderV memoReader;

		public MemoReader(string path, ref MemoViewModel memoViewModel, ref LayerViewModel layerViewModel)
		{
			this.path = path;
			using (StreamReader streamReader = new StreamReader(path))
			using (JsonTextReader jsonReader = new JsonTextReader(streamReader))
			{
				int version = 0;
				while (jsonReader.Read())
				{
					if (jsonReader.TokenType == JsonToken.PropertyName && (jsonReader.Value as string).Equals("Version"))
					{
						// Version is only searched for until the first EndObject, so it must come
						// before any nested object. A null Version throws. A value of 1 selects
						// MemoReaderV1, and any other number throws.
						version = jsonReader.ReadAsInt32() ?? throw new JsonReaderException("'Version' cannot be null");
						if (version == 1)
						{
							memoReader = new MemoReaderV1(ref memoViewModel, ref layerViewModel);
						}
						else
						{
							throw new NotImplementedException("reader version " + version + " not implemented");
						}
					}
					else if (jsonReader.TokenType == JsonToken.EndObject)
					{
						break;
					}
				}
				// If no Version appears before the first closing brace, version stays 0 and the
				// older MemoReaderV0 layout is assumed.
				if (version == 0)
				{
					memoReader = new MemoReaderV0(ref memoViewModel, ref layerViewModel);
				}
			}
		}

		public void Read()
		{
			using (StreamReader streamReader = new StreamReader(path))
			{
				JsonTextReader jsonReader = new JsonTextReader(streamReader);
				// Each handler consumes its whole value, nested objects included, so the next
				// EndObject seen here closes the root. Version's integer value is not a property
				// name and is simply passed over.
				while (jsonReader.Read())
				{
					if (jsonReader.TokenType == JsonToken.PropertyName)
					{
						var propertyValue = jsonReader.Value as string;
						switch (propertyValue)
						{
							case "Id":
								memoReader.ReadId(ref jsonReader);
								break;
							case "Thumbnail":
								memoReader.ReadThumbnail(ref jsonReader);
								break;
							case "Configuration":
								memoReader.ReadConfiguration(ref jsonReader);
								break;
							case "Layers":
								memoReader.ReadLayers(ref jsonReader);
								break;
							case "$values":
								// "$values" only has meaning for the V0 layout; with a V1 reader
								// it is ignored.
								if (memoReader is MemoReaderV0)
								{
									(memoReader as MemoReaderV0).ReadValues(ref jsonReader);
								}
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
}
