// Stand-in for the Save Game Free plug-in: saves and loads an object as a JSON file, the
// identifier being the file's path as given.
using System.IO;
using System.Text.Json;

namespace SaveGameFree
{
    public enum FormatType { JSON }

    public enum PathType { Absolute }

    public static class Saver
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static bool Initialized { get; private set; }

        public static void Initialize(FormatType format, PathType path)
        {
            Initialized = true;
        }

        public static void Save<T>(T obj, string identifier) => File.WriteAllText(identifier, JsonSerializer.Serialize(obj, options));

        public static T Load<T>(string identifier) => JsonSerializer.Deserialize<T>(File.ReadAllText(identifier), options);
    }
}
