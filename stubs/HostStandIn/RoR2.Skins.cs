// Stand-in for the game's character models and skins: the model locator, the skin controller, skin definitions and the skin catalog.
using System;
using UnityEngine;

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

    /// <summary>Each body's skins: the ones its model's skin controller offers.</summary>
    public static partial class SkinCatalog
    {
        public static SkinDef[] GetBodySkins(BodyIndex bodyIndex)
        {
            GameObject prefab = BodyCatalog.GetBodyPrefab(bodyIndex);
            ModelLocator locator = prefab != null ? prefab.GetComponent<ModelLocator>() : null;
            ModelSkinController controller = locator != null && locator.modelTransform != null ? locator.modelTransform.GetComponent<ModelSkinController>() : null;
            return controller != null && controller.skins != null ? controller.skins : Array.Empty<SkinDef>();
        }
    }
}
