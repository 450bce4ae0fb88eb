// Stands in for Unity's AudioSource, CanvasGroup, UnityEngine.UI (Button, Text, CanvasScaler), UnityEvent and UnityEngine.SceneManagement.
using System;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Unlike Unity, isPlaying turns true without any clip and never turns false.
            isPlaying = true;
            Debug.Log(name + ": AudioSource.Play");
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;

        public void AddListener(Action call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        // Invoke() 就是一次点击
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }

    public class Text : Component
    {
        public string text;
    }

    public class CanvasScaler : Component
    {
        public float scaleFactor = 1f;
    }
}

// 脚本引用了这个命名空间, 但没有调用其中任何东西
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
