// Stand-in for the game's run ending: the ending definitions and the server's game-over event.
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace RoR2
{
    public partial class GameEndingDef : ScriptableObject
    {
        public bool isWin;

        public string cachedName
        {
            get => name;
            set => name = value;
        }
    }

    public partial class Run : MonoBehaviour
    {
        public static event Action<Run, GameEndingDef> onServerGameOver;

        /// <summary>Ends the run on the server and tells the game-over listeners how it ended.</summary>
        public void BeginGameOver(GameEndingDef gameEndingDef)
        {
            if (!NetworkServer.active || gameEndingDef == null)
            {
                return;
            }

            onServerGameOver?.Invoke(this, gameEndingDef);
        }
    }
}
