/*
 * Keeps up to five JSON snapshots of a derived object. SetState serializes it with its runtime
 * type, and GetState deserializes a slot into a new T.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models
{
    public abstract class ObjectState
    {
        [JsonIgnore]
        private readonly string[] _savedStates = new string[5];

        public void SetState(int i = 0)
        {
            _savedStates[i] = JsonSerializer.Serialize(this, GetType());
        }

        /// <summary>
        /// Valid slots are 0 to 4. A never-set slot returns default(T).
        /// </summary>
        public T? GetState<T>(int i = 0)
        {
            return !string.IsNullOrEmpty(_savedStates[i]) ? JsonSerializer.Deserialize<T>(_savedStates[i]) : default;
        }
    }
}
