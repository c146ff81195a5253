// Stand-in for UnityEngine.EventSystems.EventSystem: the current event system and its selection; no input routing.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        [System.NonSerialized] GameObject m_CurrentSelected;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject => m_CurrentSelected;

        public void SetSelectedGameObject(GameObject p_selected)
        {
            m_CurrentSelected = p_selected;
        }

        protected override void OnEnable()
        {
            current = this;
        }

        protected override void OnDisable()
        {
            if (current == this) current = null;
        }
    }
}
