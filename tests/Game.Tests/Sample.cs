using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The sample configuration as the program gets it: src/Assets/Data/Configure.json made into
    /// Configure.bytes by the server's builder, then read by StaticConfigure.CreateByBytes.
    /// </summary>
    static class Sample
    {
        public static readonly string Root = FindRoot();
        public static readonly string Json = File.ReadAllText(Path.Combine(Root, "src", "Assets", "Data", "Configure.json"));
        static byte[] s_bytes;

        /// <summary>A fresh instance each time, so no cached lookups carry over between tests.</summary>
        public static void Load()
        {
            StaticConfigure.CreateByBytes(s_bytes ?? (s_bytes = GameServer.ConfigureBuilder.Build(Json)));
        }

        public static MaidConfigure Maid(int id)
        {
            return StaticConfigure.ins.maids.Find(x => x.id == id);
        }

        static string FindRoot()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets", "Data")))
                {
                    return d.FullName;
                }
            }
            throw new DirectoryNotFoundException("no src/Assets/Data above " + AppContext.BaseDirectory);
        }
    }
}
