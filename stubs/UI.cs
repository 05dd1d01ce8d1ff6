// Stand-in for Unity's UI, TextMesh Pro and scenes, which the host builds.
using System.Collections;
using UnityEngine;

namespace UnityEngine.UI { public class Slider : Component { public float value; } }

namespace TMPro { public class TextMeshProUGUI : Component { public string text; } }

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Action<int> build;

        public static void LoadScene(int sceneBuildIndex) {
            // Loads at once, while Unity's LoadScene finishes in the next frame.
            Engine.objects.ToList().ForEach(g => Engine.Remove(g, true));
            build(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) {
            var operation = new AsyncOperation();
            Engine.StartCoroutine(null, Load(sceneBuildIndex, operation));
            return operation;
        }

        static IEnumerator Load(int sceneBuildIndex, AsyncOperation operation) {
            yield return null;
            LoadScene(sceneBuildIndex);
            operation.isDone = true;
        }
    }
}
