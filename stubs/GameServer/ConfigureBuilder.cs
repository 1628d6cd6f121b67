// Part of the game server stand-in: turns the readable configuration (JSON through the tables'
// JSonMember names) into the bundled form the client loads: protobuf, then CLZF2.
using System.IO;

namespace GameServer
{
    public static class ConfigureBuilder
    {
        /// <summary>Configure.bytes from the readable JSON; version, when given, replaces the JSON's.</summary>
        public static byte[] Build(string json, int? version = null)
        {
            StaticConfigure conf = json.FromJSonString<StaticConfigure>();
            if (version.HasValue)
            {
                conf.version = version.Value;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, conf);
                return CLZF2.Compress(stream.ToArray());
            }
        }

        /// <summary>Writes Configure.bytes and ConfigureVersion.txt made from the JSON file into a folder.</summary>
        public static void Write(string jsonPath, string folder)
        {
            string json = File.ReadAllText(jsonPath);
            File.WriteAllBytes(Path.Combine(folder, "Configure.bytes"), Build(json));
            File.WriteAllText(Path.Combine(folder, "ConfigureVersion.txt"), json.FromJSonString<StaticConfigure>().version.ToString());
        }
    }
}
