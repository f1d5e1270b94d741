// Stands in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject) and the device's Java side behind it:
// UnityPlayer.currentActivity with the platform SDK's sign-in (account from the setting GAME_ACCOUNT, default
// player1) and billing (always unpaid). Answers reach the named object's "OnAndroidCallback" a frame later.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        /// <summary>
        /// Only the class name is kept here: no Java object is created and the constructor
        /// arguments go unused, whereas Unity constructs the Java object with them.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        /// <summary>
        /// Logs and returns the type's default, whereas Unity reads the Java static field.
        /// </summary>
        public virtual T GetStatic<T>(string fieldName)
        {
            Debug.Log("AndroidJavaObject " + className + "." + fieldName + ": no such field here");
            return default(T);
        }

        /// <summary>
        /// Other than on the activity below, a call here is only logged, whereas Unity calls the
        /// Java method.
        /// </summary>
        protected virtual void Invoke(string methodName, object[] args)
        {
            Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args ?? new object[0]) + ")");
        }

        /// <summary>
        /// Does nothing here; Unity's Dispose releases the Java-side reference.
        /// </summary>
        public void Dispose() { }

        public override string ToString() { return "AndroidJavaObject " + className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public override T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)UnityPlayerActivity.instance;
            }
            return base.GetStatic<T>(fieldName);
        }
    }

    // The game's activity with its platform SDK: sign-in and billing.
    internal sealed class UnityPlayerActivity : AndroidJavaObject
    {
        internal static readonly UnityPlayerActivity instance = new UnityPlayerActivity();
        string callbackObject;

        UnityPlayerActivity() : base("com.unity3d.player.UnityPlayerActivity")
        {
        }

        protected override void Invoke(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "onInitAuthorize":
                    callbackObject = (string)args[0];
                    break;
                case "onRequestAuthorize":
                    SendLater(SignIn());
                    break;
                case "onRequestPayIncharge":
                    SendLater(new Dictionary<string, string> { { "Action", "3" } });
                    break;
                default:
                    base.Invoke(methodName, args);
                    break;
            }
        }

        static string Md5(string s)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))).ToLowerInvariant();
        }

        // The SDK's answer for the device's account: a token and signature over account and time.
        static Dictionary<string, string> SignIn()
        {
            string account = Environment.GetEnvironmentVariable("GAME_ACCOUNT");
            if (string.IsNullOrEmpty(account))
            {
                account = "player1";
            }
            string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            string token = Md5(account + ":" + timestamp);
            return new Dictionary<string, string>
            {
                { "Action", "1" },
                { "username", account },
                { "suid", account },
                { "timestamp", timestamp },
                { "verifyToken", token },
                { "signStr", Md5(account + timestamp + token) },
                { "targetServerId", "1" }
            };
        }

        void SendLater(Dictionary<string, string> message)
        {
            string target = callbackObject;
            string json = JsonSerializer.Serialize(message);
            AndroidMessenger.Get().StartCoroutine(Deliver(target, json));
        }

        static IEnumerator Deliver(string target, string json)
        {
            yield return null;
            GameObject g = target != null ? GameObject.Find(target) : null;
            if (g == null)
            {
                Debug.LogWarning("Android callback: no object named " + target);
                yield break;
            }
            g.SendMessage("OnAndroidCallback", json);
        }
    }

    // Hidden carrier for the Java side's messages to the game (survives scene loads).
    internal sealed class AndroidMessenger : MonoBehaviour
    {
        static AndroidMessenger current;

        internal static AndroidMessenger Get()
        {
            if (current == null)
            {
                GameObject g = new GameObject("AndroidJavaBridge");
                DontDestroyOnLoad(g);
                current = g.AddComponent<AndroidMessenger>();
            }
            return current;
        }
    }
}
