// Stand-in for Unity's Android bridge and the phone's activity behind it. Each call is logged;
// the activity's billing answers as a phone on which nothing was paid: initPay with initok and
// startPay with payFail, sent to the PlatFormConfig object as the device sends them.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "initPay") Engine.UnitySendMessage("PlatFormConfig", "initok", "");
            if (methodName == "startPay") Engine.UnitySendMessage("PlatFormConfig", "payFail", "1000" + args[0]);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
