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
            return Pack(conf);
        }

        /// <summary>Writes Configure.bytes and ConfigureVersion.txt made from the JSON file into a folder.</summary>
        public static void Write(string jsonPath, string folder)
        {
            StaticConfigure conf = File.ReadAllText(jsonPath).FromJSonString<StaticConfigure>();
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "Configure.bytes"), Pack(conf));
            File.WriteAllText(Path.Combine(folder, "ConfigureVersion.txt"), conf.version.ToString());
        }

        /// <summary>Configure.bytes of a configuration already read.</summary>
        public static byte[] Pack(StaticConfigure conf)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, conf);
                return CLZF2.Compress(stream.ToArray());
            }
        }
    }
}
