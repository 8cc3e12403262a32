// Stand-in for the game's orbs (homing effects such as N'kuhana's skulls) and the orb manager's AddOrb hook.
using UnityEngine;

namespace RoR2.Orbs
{
    public partial class Orb
    {
    }

    /// <summary>The skull N'kuhana's Opinion launches; <see cref="attacker"/> is the launching body's object.</summary>
    public partial class DevilOrb : Orb
    {
        public GameObject attacker;
    }

    public partial class OrbManager : MonoBehaviour
    {
        public static OrbManager instance { get; private set; }

        private void Awake()
        {
            instance = this;
        }

        /// <summary>Runs the AddOrb hook chain; the orb's flight and hit are engine work nothing reads.</summary>
        public void AddOrb(Orb orb) => On.RoR2.Orbs.OrbManager.Invoke_AddOrb(this, orb, (self, o) => { });
    }
}

namespace On.RoR2.Orbs
{
    public static partial class OrbManager
    {
        public delegate void orig_AddOrb(global::RoR2.Orbs.OrbManager self, global::RoR2.Orbs.Orb orb);

        public delegate void hook_AddOrb(orig_AddOrb orig, global::RoR2.Orbs.OrbManager self, global::RoR2.Orbs.Orb orb);

        public static event hook_AddOrb AddOrb;

        internal static void Invoke_AddOrb(global::RoR2.Orbs.OrbManager self, global::RoR2.Orbs.Orb orb, orig_AddOrb body)
            => HookChain.Wrap(AddOrb, body, (hook, inner) => (s, o) => hook(inner, s, o))(self, orb);
    }
}
