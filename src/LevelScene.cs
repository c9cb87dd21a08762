using System;
using UnityEngine;

using DalnoRa.Core;

namespace DalnoRa.Game.Scenes
{
    public class LevelScene : MonoBehaviour
    {
        // The popup's prefab at path is art that isn't here, so the popup is a new object named after the path.
        public void OpenPopup<T>(string path, Action<T> onOpened = null, bool darkenBackground = true) where T : Popup
        {
            var popup = new GameObject(path).AddComponent<T>();
            onOpened?.Invoke(popup);
        }
    }
}
