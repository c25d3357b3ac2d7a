// Stand-in for Unity's UI, SceneManagement and EventSystems: what the scripts call.
using System;

namespace UnityEngine.UI {
    public class Button : MonoBehaviour {
        public bool interactable = true;
    }

    public class Image : MonoBehaviour {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}

namespace UnityEngine.SceneManagement {
    public record struct Scene(int buildIndex);

    public static class SceneManager {
        static Scene active;

        // Empties the scene, as loading another would.
        public static void LoadScene(int sceneBuildIndex) {
            // Clears all objects at once; Unity swaps scenes on the next frame, not during this
            // call.
            Engine.objects.Clear();
            active = new Scene(sceneBuildIndex);
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.EventSystems {
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
