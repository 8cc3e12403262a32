// Stand-in for the game's character models and skins: the model locator, the skin controller, skin definitions and the skin catalog.
using UnityEngine;

namespace UnityEngine
{
    public partial class ScriptableObject : Object
    {
    }
}

namespace RoR2
{
    public partial class ModelLocator : MonoBehaviour
    {
        public Transform modelTransform;
    }

    public partial class ModelSkinController : MonoBehaviour
    {
        public SkinDef[] skins;
    }

    public partial class SkinDef : ScriptableObject
    {
        public string nameToken;
        public UnlockableDef unlockableDef;
    }
}
