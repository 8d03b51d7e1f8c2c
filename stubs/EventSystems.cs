// Stand-in for UnityEngine.EventSystems: the host's tap calls OnPointerDown.
namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData { }
}
