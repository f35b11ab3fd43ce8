/*
 * Contract for reading a memo's id, thumbnail, configuration and layers, each step advancing a
 * shared JSON reader.
 */
using Cyrerio.Application.Model;
using Newtonsoft.Json;

namespace Cyrerio.Application.Module
{
    internal interface IMemoReaderV
    {
        void ReadId(ref JsonTextReader jsonReader);
        void ReadThumbnail(ref JsonTextReader jsonReader);
        void ReadConfiguration(ref JsonTextReader jsonReader);
        void ReadLayers(ref JsonTextReader jsonReader);
    }
}
