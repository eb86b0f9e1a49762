// Stand-in for the UnityEngine game engine, which cannot run here: pointer events; the host clicks.

namespace UnityEngine.EventSystems;

public interface IPointerClickHandler
{
    void OnPointerClick(PointerEventData eventData);
}

public class PointerEventData
{
    public GameObject selectedObject;
}
