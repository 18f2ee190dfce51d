// Plain stand-in for Unity's UI (Text, Image, Button), EventSystems and the Advertisements
// namespace that AdsConfig.cs imports: nothing is drawn; host/ prints what they hold.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Material material;
        float fill = 1;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() { foreach (Action call in listeners.ToArray()) call(); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult { }
}

namespace UnityEngine.Advertisements { }
