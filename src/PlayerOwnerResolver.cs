using RoR2;

namespace UniversalSurvivorUnlocks
{
    /// <summary>
    /// Resolves the player behind a master: the master itself when a player controls it, else the
    /// owner of the minion, followed up the ownership chain.
    /// </summary>
    public static class PlayerOwnerResolver
    {
        private const int MaxOwnerDepth = 8;

        public static bool IsPlayerMaster(CharacterMaster master)
        {
            return master != null && master.playerCharacterMasterController != null;
        }

        public static CharacterMaster ResolveOwningPlayerMaster(CharacterMaster master)
        {
            // The depth limit guards against an ownership loop.
            CharacterMaster current = master;
            for (int depth = 0; current != null && depth <= MaxOwnerDepth; depth++)
            {
                if (IsPlayerMaster(current))
                {
                    return current;
                }

                current = current.minionOwnership != null ? current.minionOwnership.ownerMaster : null;
            }

            return null;
        }
    }
}
