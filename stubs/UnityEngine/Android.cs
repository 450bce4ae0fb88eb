// Stands in for Unity's AndroidJavaClass/AndroidJavaObject and the 4399 ad SDK's Android activity behind them:
// each call is written to the log; the rewarded video reports itself watched as the Android side does.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        // Init_Incentive_video 传入的接收回调的物体名
        static string videoListener;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log($"{className}.{methodName}({string.Join(", ", args.Select(a => $"\"{a}\""))})");
            if (methodName == "Init_Incentive_video") videoListener = (string)args[0];
            if (methodName == "Show_Incentive_video") GameObject.Find(videoListener)?.SendMessage("TestBackCall");
        }

        /// <summary>
        /// Makes a new object named after the field; no Java field is read, unlike Unity.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
