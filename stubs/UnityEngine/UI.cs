// Stand-in for Unity's UI, EventSystems, SceneManagement, AI and SocialPlatforms namespaces: plain holders of the
// values that src/ sets and reads, and the scene that was asked for. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float maxValue { get; set; } = 1;
        public float value { get; set; }
    }

    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class Dropdown : Selectable
    {
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public int value { get; set; }

        public class OptionData
        {
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { }
            public string text { get; set; }
        }
    }

    public class GraphicRaycaster : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static object requested;
        // Stand-in only: the scene asked for last (a name or a build index), for the host to read.
        public static object Requested { get { return requested; } }
        public static void LoadScene(string sceneName) { requested = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { requested = sceneBuildIndex; }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    // No navigation mesh is rebuilt: the path runs straight from the agent to its destination.
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public NavMeshPath path { get; } = new NavMeshPath();
        public bool SetDestination(Vector3 target)
        {
            path.corners = new[] { transform.position, target };
            return true;
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IScore { string userID { get; } long value { get; } }
    public interface IUserProfile { string userName { get; } }
}

// Namespaces that src/ imports and uses nothing from.
namespace Candlelight.UI { public static class Imported { } }
namespace UnityEngine.Advertisements { public static class Imported { } }
namespace UnityEngine.Events { public static class Imported { } }
namespace UnityEngine.Rendering { public static class Imported { } }
