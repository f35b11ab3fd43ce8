/*
 * Reads the JSON array written by RebootWriter back into a dictionary of memo records keyed by
 * title. Read walks the array and hands each object to ReadMemoData. ReadMemoData collects
 * Directory, Title, X and Y until the object's closing brace.
 */
using Cyrerio.Application.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace Cyrerio.Application.Module
{
    class RebootReader
    {
        private string path;

        public RebootReader(string path)
        {
            this.path = path;
        }

        public IDictionary<string, RebootManager.MemoData> Read()
        {
            var memoDatas = new Dictionary<string, RebootManager.MemoData>();
            using (StreamReader streamReader = new StreamReader(path))
            {
                JsonTextReader jsonReader = new JsonTextReader(streamReader);
                while (jsonReader.Read())
                {
                    if (jsonReader.TokenType == JsonToken.StartObject)
                    {
                        var memoData = ReadMemoData(ref jsonReader);
                        // Records are keyed by Title, so a repeated title makes Add throw
                        // ArgumentException. A null title throws ArgumentNullException.
                        memoDatas.Add(memoData.Title, memoData);
                    }
                    else if (jsonReader.TokenType == JsonToken.EndArray)
                    {
                        break;
                    }
                }
            }
            return memoDatas;
        }

        private RebootManager.MemoData ReadMemoData(ref JsonTextReader jsonReader)
        {
            string directory = null;
            string title = null;
            // Absent properties keep these defaults, and a null X or Y also becomes 0.
            int x = 0, y = 0;
            while (jsonReader.Read())
            {
                if (jsonReader.TokenType == JsonToken.PropertyName)
                {
                    var propertyValue = jsonReader.Value as string;
                    switch (propertyValue)
                    {
                        case "Directory":
                            directory = jsonReader.ReadAsString();
                            break;
                        case "Title":
                            title = jsonReader.ReadAsString();
                            break;
                        case "X":
                            x = jsonReader.ReadAsInt32() ?? default;
                            break;
                        case "Y":
                            y = jsonReader.ReadAsInt32() ?? default;
                            break;
                    } 
                }
                else if (jsonReader.TokenType == JsonToken.EndObject)
                {
                    // The first EndObject ends the record, so a memo object must not contain
                    // nested objects.
                    return new RebootManager.MemoData(directory, title, x, y);
                }
            }
            // Reached only when the input ends before the object closes.
            throw new JsonReaderException("Failed to read MemoData");
        }
    }
}
