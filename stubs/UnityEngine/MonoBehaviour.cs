// Stands in for Unity's MonoBehaviour, coroutines and the player's frame loop, on a simulated clock.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        const BindingFlags instanceMethods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool awoken, started;

        // 和 Unity 一样: 脚本抛出的异常写进日志, 游戏继续
        internal void Call(string methodName)
        {
            try
            {
                GetType().GetMethod(methodName, instanceMethods, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((Engine.time + time, this, methodName));

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, instanceMethods).Invoke(this, null), methodName);

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            Coroutine coroutine = new Coroutine { routine = routine, owner = this, methodName = methodName };
            Engine.coroutines.Add(coroutine);
            // Unity refuses to start a coroutine on an inactive object; there is no such check
            // here.
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(string methodName) =>
            Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string methodName;
        int nextFrame;
        double until;

        internal bool Ready => Engine.frame >= nextFrame && Engine.time >= until;

        // 运行到下一个 yield, 记下要等什么
        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            nextFrame = Engine.frame + 1;
            until = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // 这里的异步操作都在开始时就已完成
    public class AsyncOperation { }

    /// <summary>
    /// Unity 播放器的帧循环: 每帧固定时长, 不真的等待
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Unlike Unity's variable frame time, every frame adds exactly 0.02 s, so 3 seconds take
        /// 150 frames.
        /// </summary>
        public const double frameTime = 0.02;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(double time, MonoBehaviour target, string methodName)> invokes = new List<(double, MonoBehaviour, string)>();
        internal static KeyCode key;
        public static int frame { get; private set; }
        public static double time => frame * frameTime;
        public static bool quit { get; internal set; }

        /// <summary>
        /// 清空场景和时钟, 好重新加载场景
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            key = KeyCode.None;
            frame = 0;
            quit = false;
        }

        static IEnumerable<MonoBehaviour> Active() =>
            objects.Where(go => go.activeInHierarchy).SelectMany(go => go.Behaviours()).ToList();

        public static void Press(KeyCode pressed) => key = pressed;

        public static void RunFrame()
        {
            foreach (MonoBehaviour behaviour in Active())
            {
                if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Active())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) behaviour.Call("Update");
            }
            foreach (var invoke in invokes.Where(i => i.time <= time).ToList())
            {
                invokes.Remove(invoke);
                if (objects.Contains(invoke.target.gameObject)) invoke.target.Call(invoke.methodName);
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if (coroutines.Contains(coroutine) && coroutine.Ready) coroutine.Step();
            }
            key = KeyCode.None;
            frame++;
        }

        /// <summary>
        /// 连续运行若干秒的帧, 至少一帧; 游戏退出就停
        /// </summary>
        public static void RunFor(double seconds)
        {
            double end = time + seconds;
            do RunFrame(); while (time < end && !quit);
        }
    }
}
