// Stand-in for the Unity engine's Android Java bridge: the Java side (the channels' billing and
// sign-in SDKs, the rating page) is not here. Each call is logged as class.method(args); a pay
// request is answered unpaid on a later frame to the receiver named by setCallBack.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>The billing answer; only a test sets a paid one such as "0|order1".</summary>
        public static string payAnswer = "-1";

        protected readonly string className;
        string receiver = "TJSDK";
        string method = "OnPayResult";

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(className + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "setCallBack")
            {
                receiver = (string)args[0];
                method = (string)args[1];
            }
            else if (methodName == "pay")
            {
                string to = receiver, call = method, answer = payAnswer;
                Engine.later.Add(() => GameObject.Find(to).SendMessage(call, answer));
            }
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
