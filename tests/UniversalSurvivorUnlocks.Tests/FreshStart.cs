using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace UniversalSurvivorUnlocks.Tests
{
    /// <summary>
    /// A new start of the plug-in in this process, as after a restart of the game: the plug-in and
    /// the stand-in are loaded again in a load context of their own, with fresh static state, and
    /// BepInEx's config folder set to <c>configFolder</c>.
    /// </summary>
    internal sealed class FreshStart : AssemblyLoadContext, IDisposable
    {
        private static readonly string Folder = Path.GetDirectoryName(typeof(FreshStart).Assembly.Location);

        public FreshStart(string configFolder) : base("fresh-start", true)
        {
            Host.GetType("BepInEx.Paths").GetProperty("ConfigPath").SetValue(null, configFolder);
        }

        private Assembly Host => LoadFromAssemblyName(new AssemblyName("HostStandIn"));

        private Assembly Plugin => LoadFromAssemblyName(new AssemblyName("UniversalSurvivorUnlocks"));

        protected override Assembly Load(AssemblyName name) =>
            name.Name == "HostStandIn" || name.Name == "UniversalSurvivorUnlocks" ? LoadFromAssemblyPath(Path.Combine(Folder, name.Name + ".dll")) : null;

        /// <summary>Calls a static method, or reads a static property, of one of the plug-in's classes.</summary>
        public object Call(string type, string member, params object[] args)
        {
            Type t = Plugin.GetType("UniversalSurvivorUnlocks." + type, true);
            const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo property = t.GetProperty(member, all);
            return property != null ? property.GetValue(null) : t.GetMethod(member, all).Invoke(null, args);
        }

        /// <summary>Creates one of the host's objects in this start.</summary>
        public object NewHostObject(string type, params object[] args) => Activator.CreateInstance(Host.GetType(type, true), args);

        public void Dispose() => Unload();
    }
}
