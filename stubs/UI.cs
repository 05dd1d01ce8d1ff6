// Stand-in for Unity's UI, TextMesh Pro and scene loading; the host registers how each scene is built.
using System.Collections;
using UnityEngine;

namespace UnityEngine.UI {
    public class Slider : Component { public float value; }
}

namespace TMPro {
    public class TextMeshProUGUI : Component { public string text; }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static Action<int> build;

        public static void LoadScene(int sceneBuildIndex) {
            Engine.objects.ToList().ForEach(g => Engine.Remove(g, true));
            build(sceneBuildIndex);
        }

        // The scene is emptied and built on the next frame.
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
