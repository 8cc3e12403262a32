// Stand-in for the game's projectiles: the controller with its owner, its Start hook, and the radial force of gravity projectiles.
using UnityEngine;

namespace RoR2.Projectile
{
    /// <summary>A fired projectile; the engine runs Start on the first tick after it is made.</summary>
    public partial class ProjectileController : MonoBehaviour
    {
        public GameObject owner;

        private void Start() => On.RoR2.Projectile.ProjectileController.Invoke_Start(this, self => { });
    }
}

namespace RoR2
{
    /// <summary>Pulls bodies inside <see cref="radius"/> toward the object's position.</summary>
    public partial class RadialForce : MonoBehaviour
    {
        public float radius;
    }
}

namespace On.RoR2.Projectile
{
    public static partial class ProjectileController
    {
        public delegate void orig_Start(global::RoR2.Projectile.ProjectileController self);

        public delegate void hook_Start(orig_Start orig, global::RoR2.Projectile.ProjectileController self);

        public static event hook_Start Start;

        internal static void Invoke_Start(global::RoR2.Projectile.ProjectileController self, orig_Start body)
            => HookChain.Wrap(Start, body, (hook, inner) => s => hook(inner, s))(self);
    }
}
