/*
 * Checks that the bundled Configure.bytes equals what ConfigureBuilder produces from the sample
 * JSON, that StaticConfigure loads it lazily on first access, and that CreateByBytes replaces it.
 * Both tests clear the private _instance by reflection to force a fresh load. Dispose reloads the
 * sample afterwards, so later tests again see a populated configuration.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ConfigureTests : IDisposable
    {
        /// <summary>
        /// Setting this private static to null makes HasInstance false until the next access loads
        /// again, which both tests rely on.
        /// </summary>
        static readonly FieldInfo s_instance = typeof(StaticConfigure).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);

        public void Dispose()
        {
            Sample.Load();
        }

        [Fact]
        public void BundledConfigurationLoadsAndCreateByBytesReplacesIt()
        {
            // The bundled files are the ones the committed command makes from the readable source.
            string resources = Path.Combine(Sample.Root, "src", "Assets", "Resources");
            Assert.Equal(GameServer.ConfigureBuilder.Build(Sample.Json), File.ReadAllBytes(Path.Combine(resources, "Configure.bytes")));
            Assert.Equal("100", File.ReadAllText(Path.Combine(resources, "ConfigureVersion.txt")));

            s_instance.SetValue(null, null);
            Assert.False(StaticConfigure.HasInstance);
            // Reading ins triggers the load from the bundled resource, so HasInstance turns true
            // only after this access.
            Assert.Equal(100, StaticConfigure.ins.version);
            Assert.True(StaticConfigure.HasInstance);
            Assert.Equal("Grace", Localization.instance.Get(StaticConfigure.GetInstance().maids.Find(x => x.id == 3020).name));

            // Building with version 101 gives bytes that differ from the bundled version 100, so
            // the change is visible through ins.
            StaticConfigure.CreateByBytes(GameServer.ConfigureBuilder.Build(Sample.Json, 101));
            Assert.Equal(101, StaticConfigure.ins.version);
        }

        [Fact]
        public void MissingResourceLeavesNoInstance()
        {
            string folder = Resources.Folder;
            // A fresh random folder name, so Resources finds no Configure.bytes and the load logs
            // an error instead of creating an instance.
            Resources.Folder = Path.Combine(Path.GetTempPath(), "no-resources-" + Guid.NewGuid().ToString("N"));
            try
            {
                s_instance.SetValue(null, null);
                Assert.Null(StaticConfigure.ins);
                Assert.False(StaticConfigure.HasInstance);
                Assert.Contains("Error: Configure.bytes not found.", UnityEngine.Debug.Lines);
            }
            finally
            {
                Resources.Folder = folder;
            }
        }
    }
}
