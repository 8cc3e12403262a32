// Stand-in for the game's entity state machines and the state types the objective handlers look for.
using UnityEngine;

namespace EntityStates
{
    /// <summary>A state a machine runs; the handlers only read its type.</summary>
    public partial class EntityState
    {
    }

    public partial class GenericCharacterMain : EntityState
    {
    }
}

namespace EntityStates.Merc
{
    /// <summary>Blinding Assault's dash.</summary>
    public partial class Assaulter : EntityState
    {
    }

    /// <summary>Blinding Assault's later dashes.</summary>
    public partial class Assaulter2 : EntityState
    {
    }
}

namespace EntityStates.Toolbot
{
    /// <summary>MUL-T's Power Mode.</summary>
    public partial class ToolbotDualWield : EntityState
    {
    }

    /// <summary>MUL-T's Transport Mode.</summary>
    public partial class ToolbotDash : EntityState
    {
    }
}

namespace EntityStates.Loader
{
    /// <summary>Loader swinging on a hooked grapple.</summary>
    public partial class GrappleSwing : EntityState
    {
    }
}

namespace RoR2
{
    /// <summary>Runs one state at a time on a game object; the host sets the state.</summary>
    public partial class EntityStateMachine : MonoBehaviour
    {
        public EntityStates.EntityState state { get; private set; }

        public void SetState(EntityStates.EntityState newState)
        {
            state = newState;
        }
    }
}
