using UnityEngine;

namespace DalnoRa.Core
{
    // The base of the game's popups.
    public class Popup : MonoBehaviour
    {
        public void Close()
        {
            Destroy(gameObject);
        }
    }
}
