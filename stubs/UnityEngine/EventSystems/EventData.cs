// Stand-in for UnityEngine.EventSystems event data: BaseEventData, PointerEventData, AxisEventData.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public InputButton button { get; set; }
    }

    public class AxisEventData : BaseEventData
    {
    }
}
