// Stand-in for Unity's UnityEngine.EventSystems: UIBehaviour and the pointer handler the game implements.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        /// <summary>Enabled and its object active in the scene.</summary>
        public virtual bool IsActive() => enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    /// <summary>A pointer event; hosts and tests pass a new one to the handlers.</summary>
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}
