/*
 * On waking, it sets itself as the static instance, so other code reaches its configuration and
 * coin count.
 */
using UnityEngine;

namespace DalnoRa.Game.Common
{
    public class PuzzleMatchManager : MonoBehaviour
    {
        public static PuzzleMatchManager instance;

        public GameConfiguration gameConfig = new GameConfiguration();
        public CoinsSystem coinsSystem = new CoinsSystem();

        private void Awake()
        {
            instance = this;
        }
    }
}
