/*
 * Keeps the first Runner alive across scene loads and jumps from the Examples scene to the next
 * build scene. After every scene load it adds its UILayer to the TouchManager.
 */
using TouchScript.Layers;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TouchScript.Examples
{
    public class Runner : MonoBehaviour
    {
        private static Runner instance;

        public void LoadNextLevel()
        {
            // Wraps to scene 0 after the last one. With 5 scenes, index 4 gives (4+1)%5 = 0.
            var index = (SceneManager.GetActiveScene().buildIndex + 1) % SceneManager.sceneCountInBuildSettings;
            SceneManager.LoadScene(index);
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }

            layer = GetComponent<UILayer>();

            // Every Runner subscribes, including later ones that are not kept alive. OnDestroy
            // removes the handler again.
            SceneManager.sceneLoaded += LevelWasLoaded;

            if (SceneManager.GetActiveScene().name == "Examples" && SceneManager.sceneCountInBuildSettings > 1)
                LoadNextLevel();
        }

        private UILayer layer;

        private void LevelWasLoaded(Scene scene, LoadSceneMode mode)
        {
            TouchManager.Instance.AddLayer(layer, 0, true);
        }

        private void OnDestroy()
        {
            SceneManager.sceneLoaded -= LevelWasLoaded;
        }
    }
}
