// Stand-in for the Unity engine's UI and 2D parts that src/ touches, as plain data components:
// nothing is drawn or played. A tap on a Toggle flips it and tells onValueChanged, as a player's does.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue = 1;
    }

    public class Toggle : Behaviour, IPointerDownHandler
    {
        public bool isOn = true;
        public Action<bool> onValueChanged;

        public void OnPointerDown(PointerEventData eventData)
        {
            isOn = !isOn;
            if (onValueChanged != null) onValueChanged(isOn);
        }
    }
}
