/*
 * Grants a finished mission's reward to one player after a chain of checks. The checks run in
 * order: the input is valid, the player has an identity, the player and survivor were not already
 * handled this run, the survivor's unlockable exists, and the survivor is still locked for that
 * user. Only then does it call ServerHandleUnlock and award the coins read from the session's
 * effective entry. The per-run set is cleared at every run start.
 */
using System;
using System.Collections.Generic;
using BepInEx.Logging;
using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Grants a completed mission's reward to one player: the survivor's unlockable in the player's
    /// profile and the challenge's lunar coins, once per player and survivor in the run.
    /// </summary>
    public static class SessionUnlockManager
    {
        /// <summary>
        /// Keys are "identityKey|bodyName" with the body name trimmed, compared ordinally and so
        /// case-sensitively.
        /// </summary>
        private static readonly HashSet<string> GrantedThisRun = new HashSet<string>(StringComparer.Ordinal);
        private static ManualLogSource logger;
        private static bool initialized;

        public static void Initialize(ManualLogSource log)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            logger = log;
            Run.onRunStartGlobal += run => GrantedThisRun.Clear();
            UsuLog.Verbose(logger, "[UNLOCK] SessionUnlockManager inicializado.");
        }

        /// <summary>Returns true when the player received the unlock now.</summary>
        public static bool CompleteMissionForPlayer(string bodyName, NetworkUser user)
        {
            if (string.IsNullOrWhiteSpace(bodyName) || user == null)
            {
                return false;
            }

            bodyName = bodyName.Trim();
            if (!MissionPlayerIdentity.TryCreate(user, out MissionPlayerIdentity identity))
            {
                logger?.LogWarning("[UNLOCK] Jugador sin identidad; no se concede | Body: " + bodyName + " | Jugador: " + user.userName);
                return false;
            }

            string grantKey = identity.Key + "|" + bodyName;
            // The key is stored before the unlockable and lock checks. A call that fails later,
            // with no survivor installed or the survivor already unlocked, still blocks further
            // attempts for that player and survivor until the next run.
            if (!GrantedThisRun.Add(grantKey))
            {
                return false;
            }

            UnlockableDef unlockable = SurvivorUnlockManager.EnsureUnlockable(bodyName, logger);
            if (unlockable == null)
            {
                logger?.LogWarning("[UNLOCK] Misión completada sin superviviente instalado | Body: " + bodyName + " | Jugador: " + user.userName);
                return false;
            }

            if (!SurvivorUnlockManager.IsLockedFor(bodyName, user))
            {
                UsuLog.Verbose(logger, "[UNLOCK] Ya desbloqueado | Body: " + bodyName + " | Jugador: " + user.userName);
                return false;
            }

            user.ServerHandleUnlock(unlockable);
            int coins = 0;
            // The unlock is granted even with no entry or challenge, and the coins then stay 0.
            if (SessionMissionRegistry.TryGetEffectiveEntry(bodyName, out SurvivorJsonEntry entry) && entry?.Challenge != null)
            {
                // A negative reward is clamped: -5 gives 0 coins, while 10 gives 10.
                coins = Math.Max(0, entry.Challenge.LunarCoinReward);
            }

            if (coins > 0)
            {
                user.AwardLunarCoins((uint)coins);
            }

            logger?.LogInfo("[UNLOCK] Superviviente desbloqueado | Body: " + bodyName + " | Jugador: " + user.userName + " | Monedas lunares: " + coins);
            return true;
        }
    }
}
