// Stand-in for BepInEx: the plug-in base class, its attribute, the paths and the config and log services it hands to a plug-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BepInEx.Configuration;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BepInPlugin : Attribute
    {
        /// <summary>
        /// The Version argument is dropped and no Version property is kept. BepInEx instead parses
        /// it into a System.Version that its loader reads.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
        }

        public string GUID { get; }
        public string Name { get; }
    }

    public static partial class Paths
    {
        public static string ConfigPath { get; set; } = Path.Combine(Environment.CurrentDirectory, "config");
    }

    /// <summary>Gives each plug-in its own .cfg (named after its GUID) and log source, as the chain loader does.</summary>
    public abstract partial class BaseUnityPlugin : MonoBehaviour
    {
        /// <summary>
        /// Unlike BepInEx, this constructor also starts R2API's language hooks. A class without
        /// BepInPlugin is still built here, using its full type name for the .cfg and its short
        /// name for the log source, where BepInEx throws for such a plug-in.
        /// </summary>
        protected BaseUnityPlugin()
        {
            R2API.LanguageAPI.SetHooks();
            BepInPlugin info = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
            string guid = info?.GUID ?? GetType().FullName;
            Config = new ConfigFile(Path.Combine(Paths.ConfigPath, guid + ".cfg"), true);
            Logger = BepInEx.Logging.Logger.CreateLogSource(info?.Name ?? GetType().Name);
        }

        public ConfigFile Config { get; }
        protected ManualLogSource Logger { get; }
    }
}

namespace BepInEx.Configuration
{
    public abstract partial class ConfigEntryBase
    {
        public string Section { get; protected set; }
        public string Key { get; protected set; }
        public string Description { get; protected set; }
        public abstract string GetSerializedValue();
        public abstract void SetSerializedValue(string value);
    }

    public sealed partial class ConfigEntry<T> : ConfigEntryBase
    {
        private T value;

        internal ConfigEntry(string section, string key, T defaultValue, string description)
        {
            Section = section;
            Key = key;
            Description = description;
            DefaultValue = defaultValue;
            value = defaultValue;
        }

        public T DefaultValue { get; }

        public T Value
        {
            get => value;
            // Setting a value only stores it. BepInEx also raises SettingChanged and, with save on
            // set turned on, rewrites the file, so in this stub a changed value reaches disk only
            // when Save runs.
            set => this.value = value;
        }

        public override string GetSerializedValue() => Convert.ToString(value, CultureInfo.InvariantCulture);

        public override void SetSerializedValue(string text)
        {
            try
            {
                value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                value = DefaultValue;
            }
        }
    }

    /// <summary>A BepInEx-style .cfg file: "[Section]" headers, "## description" comments and "Key = Value" lines.</summary>
    public sealed partial class ConfigFile
    {
        private readonly Dictionary<(string, string), ConfigEntryBase> entries = new Dictionary<(string, string), ConfigEntryBase>();
        private readonly Dictionary<(string, string), string> orphaned = new Dictionary<(string, string), string>();
        private readonly bool saveOnConfigSet;

        public ConfigFile(string configPath, bool saveOnInit)
        {
            ConfigFilePath = configPath;
            saveOnConfigSet = saveOnInit;
            Reload();
        }

        public string ConfigFilePath { get; }

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            if (entries.TryGetValue((section, key), out ConfigEntryBase existing))
            {
                return (ConfigEntry<T>)existing;
            }

            ConfigEntry<T> entry = new ConfigEntry<T>(section, key, defaultValue, description);
            if (orphaned.TryGetValue((section, key), out string stored))
            {
                entry.SetSerializedValue(stored);
                orphaned.Remove((section, key));
            }

            entries[(section, key)] = entry;
            if (saveOnConfigSet)
            {
                Save();
            }

            return entry;
        }

        public void Reload()
        {
            if (!File.Exists(ConfigFilePath))
            {
                return;
            }

            string section = string.Empty;
            foreach (string raw in File.ReadAllLines(ConfigFilePath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2);
                    continue;
                }

                int split = line.IndexOf('=');
                if (line.StartsWith("#") || split <= 0)
                {
                    continue;
                }

                string key = line.Substring(0, split).Trim();
                string value = line.Substring(split + 1).Trim();
                if (entries.TryGetValue((section, key), out ConfigEntryBase entry))
                {
                    entry.SetSerializedValue(value);
                }
                else
                {
                    orphaned[(section, key)] = value;
                }
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
            using StreamWriter writer = new StreamWriter(ConfigFilePath);
            foreach (IGrouping<string, ConfigEntryBase> section in entries.Values.GroupBy(e => e.Section).OrderBy(g => g.Key))
            {
                writer.WriteLine("[" + section.Key + "]");
                writer.WriteLine();
                foreach (ConfigEntryBase entry in section)
                {
                    writer.WriteLine("## " + entry.Description);
                    writer.WriteLine(entry.Key + " = " + entry.GetSerializedValue());
                    writer.WriteLine();
                }
            }
        }
    }
}

namespace BepInEx.Logging
{
    public enum LogLevel
    {
        Warning = 4,
        Info = 16
    }

    public sealed class LogEventArgs : EventArgs
    {
        public LogEventArgs(object data, LogLevel level, ManualLogSource source)
        {
            Data = data;
            Level = level;
            Source = source;
        }

        public object Data { get; }
        public LogLevel Level { get; }
        public ManualLogSource Source { get; }

        public override string ToString() => $"[{Level,-7}:{Source.SourceName,10}] {Data}";
    }

    public interface ILogListener
    {
        void LogEvent(object sender, LogEventArgs eventArgs);
    }

    /// <summary>Hands every line of every log source to the listeners the host added.</summary>
    public static class Logger
    {
        public static readonly List<ILogListener> Listeners = new List<ILogListener>();

        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);

        internal static void Write(ManualLogSource source, LogLevel level, object data)
        {
            LogEventArgs args = new LogEventArgs(data, level, source);
            foreach (ILogListener listener in Listeners.ToArray())
            {
                listener.LogEvent(source, args);
            }
        }
    }

    public sealed partial class ManualLogSource
    {
        public ManualLogSource(string sourceName)
        {
            SourceName = sourceName;
        }

        public string SourceName { get; }

        public void Log(LogLevel level, object data) => Logger.Write(this, level, data);
        public void LogWarning(object data) => Log(LogLevel.Warning, data);
        public void LogInfo(object data) => Log(LogLevel.Info, data);
    }
}
