/*
 * Remembers, for each local profile, the first HUNK outcome (escape or sacrifice) in a JSON file
 * under the BepInEx config folder. It also hooks the game's localized-string lookup so that the
 * HUNK lore token returns text built by HunkLore for that outcome. Profiles are keyed by a SHA-256
 * hex digest of a file-name member read by reflection. The file is read once, on the first
 * GetRoute or RecordFirstUnlock call; if it fails to parse or holds an unknown value, the store
 * stops writing so that file is left as it is.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using BepInEx;
using BepInEx.Logging;
using Newtonsoft.Json;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    internal static class HunkLoreRouteStore
    {
        internal const string Escape = "escape";
        internal const string Sacrifice = "sacrifice";
        /// <summary>
        /// Shape of the JSON file. Loading rejects any SchemaVersion other than 1 and any route
        /// value other than the two constants above.
        /// </summary>
        private sealed class SaveData
        {
            public int SchemaVersion = 1;
            public Dictionary<string, string> RoutesByProfile =
                new Dictionary<string, string>(StringComparer.Ordinal);
        }

        private static string FilePath =>
            Path.Combine(Paths.ConfigPath, "UniversalSurvivorUnlocks", "HunkLoreRoutes.json");
        private const string LoreToken = "ROB_HUNK_BODY_LORE";
        private static SaveData state = new SaveData();
        /// <summary>
        /// loaded makes the file read happen at most once per session. writable turns false once
        /// the file on disk is rejected. hookInstalled stops a second event subscription.
        /// </summary>
        private static bool loaded, writable = true, hookInstalled;
        private static ManualLogSource logger;

        internal static void RegisterNativeLoreHook(ManualLogSource log)
        {
            // Keeps the first non-null logger it is given; later calls do not replace it.
            if (logger == null && log != null) logger = log;
            if (hookInstalled) return;
            hookInstalled = true;
            On.RoR2.Language.GetLocalizedStringByToken += GetNativeHunkLore;
        }

        private static string GetNativeHunkLore(
            On.RoR2.Language.orig_GetLocalizedStringByToken orig,
            RoR2.Language language,
            string token)
        {
            // The original lookup runs for every token first, so other tokens pass through
            // unchanged and the original lore stays available to return on any failure below.
            string original = orig(language, token);
            if (!string.Equals(token, LoreToken, StringComparison.Ordinal))
                return original;
            try
            {
                string name = RoR2.Language.currentLanguageName ?? "";
                // Only language names starting with "es" or "en", in any letter case, are
                // rewritten. A null name becomes empty and matches neither.
                bool spanish = name.StartsWith("es", StringComparison.OrdinalIgnoreCase);
                bool english = name.StartsWith("en", StringComparison.OrdinalIgnoreCase);
                if (!spanish && !english)
                    return original; // fallo seguro: conserva el texto original
                // A null profile is allowed here, because BuildForProfile then returns the common
                // lore with no annex.
                RoR2.UserProfile active = GetActiveLocalProfile();
                return HunkLore.BuildForProfile(active, spanish);
            }
            catch (Exception ex)
            {
                logger?.LogWarning("[HUNK LORE] Lectura nativa: " + ex.Message);
                return original;
            }
        }
        
        /// <summary>
        /// Takes the first local user's profile. An empty list, a null entry or any exception gives
        /// null.
        /// </summary>
        internal static RoR2.UserProfile GetActiveLocalProfile()
        {
            try
            {
                ReadOnlyCollection<RoR2.LocalUser> users = RoR2.LocalUserManager.readOnlyLocalUsersList;
                if (users == null || users.Count == 0) return null;
                return users[0]?.userProfile;
            }
            catch
            {
                return null;
            }
        }

        private static void LoadIfNeeded()
        {
            if (loaded) return;
            // Set before reading, so a failed or rejected read is not retried and state stays the
            // empty default.
            loaded = true;
            if (!File.Exists(FilePath)) return;
            try
            {
                SaveData parsed = JsonConvert.DeserializeObject<SaveData>(File.ReadAllText(FilePath));
                if (parsed == null || parsed.SchemaVersion != 1 ||
                    parsed.RoutesByProfile == null)
                {
                    // A rejected file turns off writing for the session, so RecordFirstUnlock
                    // never replaces data this code could not read.
                    writable = false;
                    logger?.LogWarning("[HUNK LORE] Guardado incompatible; no se sobrescribirá.");
                    return;
                }
                foreach (string route in parsed.RoutesByProfile.Values)
                    if (route != Escape && route != Sacrifice)
                    {
                        writable = false;
                        logger?.LogWarning("[HUNK LORE] Ruta desconocida: JSON protegido.");
                        return;
                    }
                state = parsed;
            }
            catch (Exception ex)
            {
                writable = false;
                logger?.LogWarning("[HUNK LORE] Guardado ilegible, no se sobrescribirá: " + ex.Message);
            }
        }
        /// <summary>
        /// Tries fileName, FileName and profileFileName in turn, each as a non-indexed property
        /// first and otherwise as a field, public or not. The first non-blank string is hashed as
        /// UTF-8 with SHA-256. BitConverter's dashed hex is stripped of dashes, giving 64 lowercase
        /// characters. An exception on one name moves on to the next, and null means no usable name
        /// was found.
        /// </summary>
        private static string GetProfileKey(UserProfile profile)
        {
            if (profile == null) return null;

            Type type = profile.GetType();
            foreach (string candidate in new[] { "fileName", "FileName", "profileFileName" })
            {
                try
                {
                    object value = null;

                    PropertyInfo property = type.GetProperty(
                        candidate,
                        BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

                    if (property != null && property.GetIndexParameters().Length == 0)
                        value = property.GetValue(profile, null);
                    else
                    {
                        FieldInfo field = type.GetField(
                            candidate,
                            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

                        if (field != null)
                            value = field.GetValue(profile);
                    }

                    if (!(value is string rawFileName) || string.IsNullOrWhiteSpace(rawFileName))
                        continue;

                    using (SHA256 sha = SHA256.Create())
                    {
                        byte[] bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(rawFileName));
                        return BitConverter.ToString(bytes)
                            .Replace("-", "")
                            .ToLowerInvariant();
                    }
                }
                catch
                {
                    // Fallback seguro abajo: no se atribuye una identidad insegura.
                }
            }

            return null;
        }

        internal static string GetRoute(UserProfile profile)
        {
            LoadIfNeeded(); string key = GetProfileKey(profile);
            if (key == null) return null;
            return state.RoutesByProfile.TryGetValue(key, out string route) ? route : null;
        }

        /// <summary>
        /// Returns true only when a new entry was added and written. A profile that already has a
        /// route keeps it, so only the first outcome counts. If the write fails, the new entry is
        /// removed again so memory matches disk and a later call can retry.
        /// </summary>
        internal static bool RecordFirstUnlock(UserProfile profile, string route)
        {
            if (route != Escape && route != Sacrifice) return false;
            LoadIfNeeded();
            if (!writable) return false;
            string key = GetProfileKey(profile);
            if (key == null)
            {
                logger?.LogWarning("[HUNK LORE] El perfil no expone fileName; no se atribuye una ruta insegura.");
                return false;
            }
            if (state.RoutesByProfile.ContainsKey(key)) return false;
            state.RoutesByProfile.Add(key, route);
            if (Persist()) { logger?.LogInfo("[HUNK LORE] Primer desenlace guardado: " + route); return true; }
            state.RoutesByProfile.Remove(key);
            return false;
        }
        /// <summary>
        /// Writes the whole state to a .tmp file first, then swaps it in. An existing file is
        /// replaced and its previous copy is kept as .bak, while a first save simply moves the temp
        /// file into place. Any exception is logged and reported as false.
        /// </summary>
        private static bool Persist()
        {
            string path = FilePath;
            string temp = path + ".tmp";
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(temp, JsonConvert.SerializeObject(state, Formatting.Indented));
                if (File.Exists(path)) File.Replace(temp, path, path + ".bak");
                else File.Move(temp, path);
                return true;
            }
            catch (Exception ex) { logger?.LogWarning("[HUNK LORE] No se pudo guardar el primer desenlace: " + ex.Message); return false; }
        }
    }
}
