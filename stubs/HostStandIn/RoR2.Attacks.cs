// Stand-in for the game's bullet and blast attacks (with their On hooks), Unity's active scene and physics ray casts against ground the host placed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RoR2
{
    /// <summary>A hitscan attack; the host fires it through <see cref="Fire"/>, which runs the hook chain.</summary>
    public partial class BulletAttack
    {
        public GameObject owner;
        public uint bulletCount = 1;

        public void Fire() => On.RoR2.BulletAttack.Invoke_Fire(this, self => { });
    }

    /// <summary>An explosion: every live body within <see cref="radius"/> of <see cref="position"/> that is not on the attacker's team is hit.</summary>
    public partial class BlastAttack
    {
        public GameObject attacker;
        public Vector3 position;
        public float radius;

        public struct Result
        {
            public int hitCount;
        }

        public Result Fire() => On.RoR2.BlastAttack.Invoke_Fire(this, self => self.CountHits());

        private Result CountHits()
        {
            TeamComponent own = attacker != null ? attacker.GetComponent<TeamComponent>() : null;
            int hits = HostLoop.behaviours.OfType<CharacterBody>()
                .Count(body => body && body.gameObject.activeInHierarchy && body.gameObject != attacker
                    && (own == null || body.teamComponent == null || body.teamComponent.teamIndex != own.teamIndex)
                    && Vector3.Distance(body.corePosition, position) <= radius);
            return new Result { hitCount = hits };
        }
    }

    /// <summary>The game's named physics layers.</summary>
    public partial struct LayerIndex
    {
        public LayerIndex(int intVal)
        {
            this.intVal = intVal;
        }

        public int intVal { get; }

        public int mask => 1 << intVal;

        public static readonly LayerIndex world = new LayerIndex(11);
    }
}

namespace On.RoR2
{
    public static partial class BulletAttack
    {
        public delegate void orig_Fire(global::RoR2.BulletAttack self);

        public delegate void hook_Fire(orig_Fire orig, global::RoR2.BulletAttack self);

        public static event hook_Fire Fire;

        internal static void Invoke_Fire(global::RoR2.BulletAttack self, orig_Fire body)
            => HookChain.Wrap(Fire, body, (hook, inner) => s => hook(inner, s))(self);
    }

    public static partial class BlastAttack
    {
        public delegate global::RoR2.BlastAttack.Result orig_Fire(global::RoR2.BlastAttack self);

        public delegate global::RoR2.BlastAttack.Result hook_Fire(orig_Fire orig, global::RoR2.BlastAttack self);

        public static event hook_Fire Fire;

        internal static global::RoR2.BlastAttack.Result Invoke_Fire(global::RoR2.BlastAttack self, orig_Fire body)
            => HookChain.Wrap(Fire, body, (hook, inner) => s => hook(inner, s))(self);
    }
}

namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        Ignore
    }

    public partial struct RaycastHit
    {
    }

    /// <summary>
    /// Ray casts against the level grounds the host placed (<see cref="PlaceGround"/>); with none
    /// placed, every ray hits nothing. Only the downward rays the plug-in casts are answered.
    /// </summary>
    public static partial class Physics
    {
        private static readonly List<float> grounds = new List<float>();

        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>Host: places an endless level ground at this height.</summary>
        public static void PlaceGround(float height) => grounds.Add(height);

        /// <summary>Host: removes the grounds placed so far.</summary>
        public static void ClearGround() => grounds.Clear();

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
            => Raycast(origin, direction, out _, maxDistance, layerMask);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            return direction.y < 0f && grounds.Any(height => height <= origin.y && origin.y - height <= maxDistance);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        public string name { get; internal set; }
    }

    public static partial class SceneManager
    {
        private static Scene active = new Scene { name = string.Empty };

        public static Scene GetActiveScene() => active;

        /// <summary>Host: loads a scene by name, which becomes the active scene.</summary>
        public static void LoadScene(string sceneName) => active = new Scene { name = sceneName ?? string.Empty };
    }
}
