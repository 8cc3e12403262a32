// Stand-in for a body's motion that the handlers read: on the ground or airborne, and its core position.
using UnityEngine;

namespace RoR2
{
    public partial class CharacterMotor : MonoBehaviour
    {
        public bool isGrounded { get; set; } = true;
    }

    public partial class CharacterBody
    {
        public CharacterMotor characterMotor => GetComponent<CharacterMotor>();

        public Vector3 corePosition => transform.position;
    }
}

namespace UnityEngine
{
    public static partial class Time
    {
        /// <summary>The host has one clock; fixed steps read it too.</summary>
        public static float fixedTime => time;
    }
}
