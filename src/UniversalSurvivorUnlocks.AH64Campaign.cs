/*
 * Keeps AH-64 campaign progress across runs in one static store backed by a JSON file under the
 * config folder. Initialize loads the file once per process and clamps each counter into its goal
 * range. RegisterContributor and the Add methods change only the in-memory state and set a dirty
 * flag. Save writes to disk only when something changed and the existing file was not marked as
 * unusable. Initialize, or a read of Current, must run before any Add or RegisterContributor call,
 * because a later first load replaces the in-memory state with the file's contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BepInEx;
using BepInEx.Logging;
using Newtonsoft.Json;
using RoR2;
using UnityEngine;

namespace UniversalSurvivorUnlocks;

/// <summary>
/// Progreso de la Herencia AH-64 entre partidas. Vive en un archivo propio
/// (config/UniversalSurvivorUnlocks/AH64Campaign.json).
/// </summary>
internal static class AH64CampaignProgressStore
{
    // Metas de la Herencia.
    internal const float FlightGoal = 3840f;
    internal const int BulletGoal = 6400;
    internal const int MissileGoal = 640;
    internal const int BossGoal = 64;   // jefes de teletransportador acumulados entre partidas

    internal sealed class SaveData
    {
        /// <summary>
        /// Initialize accepts only version 1; any other value blocks every save so the existing
        /// file is left untouched.
        /// </summary>
        public int SchemaVersion = 1;
        public float FlightSeconds;
        public int BulletShots;
        public int MissilesLaunched;
        public int TeleporterBosses;
        public bool FinalEscapeComplete;

        /// <summary>
        /// Claves de identidad persistente de quienes contribuyeron a la Herencia.
        /// </summary>
        public HashSet<string> ParticipantKeys = new HashSet<string>(StringComparer.Ordinal);
    }

    /// <summary>
    /// Starts as an empty record and is replaced wholesale by the loaded data in Initialize.
    /// </summary>
    private static SaveData state = new SaveData();
    private static ManualLogSource logger;
    private static bool initialized;
    private static bool dirty;
    /// <summary>
    /// Cleared when an existing file cannot be parsed or has another schema, and never set back, so
    /// Save skips writing for the rest of the process.
    /// </summary>
    private static bool writable = true;

    /// <summary>
    /// Triggers the lazy load without a logger, so warnings from that load are logged only if an
    /// earlier call has already supplied one.
    /// </summary>
    internal static SaveData Current { get { Initialize(null); return state; } }

    private static string FilePath => Path.Combine(Paths.ConfigPath, "UniversalSurvivorUnlocks", "AH64Campaign.json");

    internal static void Initialize(ManualLogSource log)
    {
        // The first non-null logger is kept even after initialization, so a later call that passes
        // a log still attaches it.
        if (logger == null && log != null) logger = log;
        if (initialized) return;
        initialized = true;

        string path = FilePath;
        // A missing file leaves the defaults in place and keeps the store writable, so the first
        // Save creates the file.
        if (!File.Exists(path)) return;
        try
        {
            SaveData loaded = JsonConvert.DeserializeObject<SaveData>(File.ReadAllText(path));
            if (loaded == null || loaded.SchemaVersion != 1)
            {
                logger?.LogWarning("[AH64 CAMPAIGN] Guardado no compatible; se conserva el archivo sin sobrescribirlo.");
                writable = false;
                return;
            }
            state = loaded;
            // Restores the set when the JSON explicitly holds null, so RegisterContributor and
            // HasContributor can rely on it.
            if (state.ParticipantKeys == null)
                state.ParticipantKeys = new HashSet<string>(StringComparer.Ordinal);
            // Pulls hand-edited values back into range: for example, FlightSeconds of 5000 becomes
            // 3840 and -2 becomes 0.
            state.FlightSeconds = Clamp(loaded.FlightSeconds, FlightGoal);
            state.BulletShots = Clamp(loaded.BulletShots, BulletGoal);
            state.MissilesLaunched = Clamp(loaded.MissilesLaunched, MissileGoal);
            state.TeleporterBosses = Clamp(loaded.TeleporterBosses, BossGoal);
            logger?.LogInfo("[AH64 CAMPAIGN] Progreso entre partidas cargado.");
        }
        catch (Exception ex)
        {
            writable = false;
            logger?.LogWarning("[AH64 CAMPAIGN] JSON ilegible, no se sobrescribirá: " + ex.Message);
        }
    }

    private static float Clamp(float value, float max)
    {
        // NaN is checked explicitly because Math.Min and Math.Max would pass it through. Infinity
        // also becomes 0, not the goal.
        return float.IsNaN(value) || float.IsInfinity(value) ? 0f : Math.Max(0f, Math.Min(max, value));
    }

    private static int Clamp(int value, int max) { return Math.Max(0, Math.Min(max, value)); }

    /// <summary>Registra a este jugador como participante de la Herencia (idempotente).</summary>
    internal static void RegisterContributor(CharacterMaster master)
    {
        if (master == null) return;
        // Players without a network user, a valid identity or a non-blank persistent key are
        // silently skipped.
        NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
        if (user == null ||
            !MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) ||
            string.IsNullOrWhiteSpace(identity.PersistentKey)) return;
        if (state.ParticipantKeys == null) state.ParticipantKeys = new HashSet<string>(StringComparer.Ordinal);
        // HashSet.Add returns false for a key that is already present, so registering the same
        // player again does not mark the store dirty.
        if (state.ParticipantKeys.Add(identity.PersistentKey)) dirty = true;
    }

    internal static bool HasContributor(CharacterMaster master)
    {
        if (master == null || state.ParticipantKeys == null) return false;
        NetworkUser user = MissionPlayerIdentity.GetNetworkUser(master);
        return user != null &&
               MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity) &&
               state.ParticipantKeys.Contains(identity.PersistentKey);
    }

    internal static bool ObjectivesComplete
    {
        get
        {
            return state.FlightSeconds >= FlightGoal &&
                   state.BulletShots >= BulletGoal &&
                   state.MissilesLaunched >= MissileGoal &&
                   state.TeleporterBosses >= BossGoal;
        }
    }

    /// <summary>
    /// Each Add returns false when the amount is not positive or the goal is already reached.
    /// Otherwise it clamps the sum: for example, 3830 flight seconds plus 25 stores 3840 and
    /// returns true, and later calls return false. AddBoss always adds exactly one.
    /// </summary>
    internal static bool AddFlight(float seconds) { if (seconds <= 0f || state.FlightSeconds >= FlightGoal) return false; state.FlightSeconds = Clamp(state.FlightSeconds + seconds, FlightGoal); dirty = true; return true; }
    internal static bool AddBullets(int bullets) { if (bullets <= 0 || state.BulletShots >= BulletGoal) return false; state.BulletShots = Clamp(state.BulletShots + bullets, BulletGoal); dirty = true; return true; }
    internal static bool AddMissiles(int missiles) { if (missiles <= 0 || state.MissilesLaunched >= MissileGoal) return false; state.MissilesLaunched = Clamp(state.MissilesLaunched + missiles, MissileGoal); dirty = true; return true; }
    internal static bool AddBoss() { if (state.TeleporterBosses >= BossGoal) return false; state.TeleporterBosses += 1; dirty = true; return true; }

    /// <summary>
    /// Finishing the final escape forces an immediate write instead of waiting for a later Save
    /// call.
    /// </summary>
    internal static void CompleteFinal() { state.FinalEscapeComplete = true; dirty = true; Save(); }

    internal static void Save()
    {
        if (!dirty || !writable) return;
        string path = FilePath;
        // Writing to a temporary file and then swapping it in means an interrupted write leaves
        // the previous file intact. File.Replace also keeps the old content as a .bak file.
        string temp = path + ".tmp";
        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(temp, JsonConvert.SerializeObject(state, Formatting.Indented));
            if (File.Exists(path)) File.Replace(temp, path, path + ".bak");
            else File.Move(temp, path);
            // Dirty is cleared only after a successful write, so a failed save is retried on the
            // next call.
            dirty = false;
        }
        catch (Exception ex)
        {
            logger?.LogWarning("[AH64 CAMPAIGN] No se pudo persistir: " + ex.Message);
        }
    }
}
