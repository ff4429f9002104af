// Stand-in for the Unity engine's UI (not Unity itself): plain holders for what the screen would
// show, and the pointer events the host hands to a button.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        // Shown: enabled on an object active in the hierarchy.
        public bool IsActive() => enabled && gameObject.activeInHierarchy;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
