/*
 * Per-user settings are held in a thread-safe dictionary keyed by a user identification string.
 * Only the dictionary is serialized, under the JSON name Map.
 */
using System;
using System.Collections.Concurrent;
using Newtonsoft.Json;

namespace MivoRio.UploadService.Client
{
    internal class UserConfiguration
    {
        public Guid? SelectedDefaultAuthorId { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    internal class UserConfigurationContainer
    {
        [JsonProperty(PropertyName = "Map")]
        private ConcurrentDictionary<string, UserConfiguration> _Map = new ConcurrentDictionary<string, UserConfiguration>();

        public UserConfiguration this[string absoluteUserIdentification]
        {
            get
            {
                // An unknown key gets a new entry stored in the map, so changes made to the
                // returned object are kept and saved with the container.
                return _Map.GetOrAdd(absoluteUserIdentification, new UserConfiguration());
            }
        }
    }
}
