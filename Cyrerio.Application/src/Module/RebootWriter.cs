/*
 * Saves memo records as an indented JSON array with one object per record, in the shape
 * RebootReader expects. Only the dictionary values are written; RebootReader rebuilds the keys
 * from each Title.
 */
using Cyrerio.Application.Model;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Cyrerio.Application.Module
{
    class RebootWriter
    {
        private string path;
        private JsonTextWriter writer;

        public RebootWriter(string path)
        {
            this.path = path;
        }

        public void Write(IDictionary<string, RebootManager.MemoData> bootableMemoData)
        {
            // The file at path is overwritten, and the writer field is only set for the length of
            // this call.
            using (writer = new JsonTextWriter(new StreamWriter(path)))
            {
                writer.Formatting = Formatting.Indented;

                // Memo data : Array
                writer.WriteStartArray();
                foreach (var memoData in bootableMemoData.Values)
                {
                    WriteMemoData(memoData);
                }
                writer.WriteEndArray();
            }
        }

        private void WriteMemoData(RebootManager.MemoData memoData)
        {
            writer.WriteStartObject();
            // These property names must match the cases in RebootReader.ReadMemoData.
            writer.WritePropertyName("Directory"); writer.WriteValue(memoData.Directory);
            writer.WritePropertyName("Title"); writer.WriteValue(memoData.Title);
            writer.WritePropertyName("X"); writer.WriteValue(memoData.X);
            writer.WritePropertyName("Y"); writer.WriteValue(memoData.Y);
            writer.WriteEndObject();
        }
    }
}
