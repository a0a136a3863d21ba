// Stand-in for the Unity engine's UI and event system (not available here): the members the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Material material;
        public Color color = new Color(1, 1, 1, 1);
        /// <summary>Sizes the RectTransform to the sprite's pixels; without a sprite nothing changes.</summary>
        public void SetNativeSize()
        {
            if (sprite != null && transform is RectTransform rt)
            {
                rt.sizeDelta = new Vector2(sprite.bounds.size.x * 100, sprite.bounds.size.y * 100);
            }
        }
    }
    public class Slider : Behaviour
    {
        public class SliderEvent
        {
            readonly List<Action<float>> listeners = new List<Action<float>>();
            public void AddListener(Action<float> call) => listeners.Add(call);
            internal void Invoke(float v) { foreach (var l in listeners.ToArray()) l(v); }
        }
        public SliderEvent onValueChanged = new SliderEvent();
        float current;
        public float value
        {
            get => current;
            set { if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }
    }
    public class RectOffset { public int left, right; }
    public class GridLayoutGroup : Behaviour
    {
        public Vector2 spacing;
        public RectOffset padding = new RectOffset();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position; }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
