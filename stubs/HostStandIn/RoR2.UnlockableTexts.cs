// Stand-in for the texts the game's unlockables give the unlock screens: how to unlock one and the line shown once it is unlocked.
using System;
using UnityEngine;

namespace RoR2
{
    public partial class UnlockableDef : ScriptableObject
    {
        public Func<string> getHowToUnlockString;
        public Func<string> getUnlockedString;
    }
}
