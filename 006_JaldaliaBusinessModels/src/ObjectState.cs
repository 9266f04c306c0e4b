using System.Text.Json;
using System.Text.Json.Serialization;

namespace Jaldalia.Business.Models
{
    public abstract class ObjectState
    {
        [JsonIgnore]
        private readonly string[] _obj = new string[5];

        /// <summary>
        /// Five slots, 0 to 4. Any other index throws IndexOutOfRangeException.
        /// </summary>
        public void SetState(int i = 0)
        {
            _obj[i] = JsonSerializer.Serialize(this, GetType());
        }

        public T? GetState<T>(int i = 0)
        {
            // An empty slot returns default(T).
            return !string.IsNullOrEmpty(_obj[i]) ? JsonSerializer.Deserialize<T>(_obj[i]) : default;
        }
    }
}
