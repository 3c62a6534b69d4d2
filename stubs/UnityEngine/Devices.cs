// Stand-in for UnityEngine's device access: webcams named by WEBCAM_DEVICES, and the Android Java calls that read ANDROID_ID.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        public int requestedFPS { get; private set; }
        public bool isPlaying { get; private set; }

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            width = requestedWidth;
            height = requestedHeight;
            this.requestedFPS = requestedFPS;
        }

        /// <summary>
        /// Device names come from WEBCAM_DEVICES, not from attached cameras as in Unity.
        /// </summary>
        public static WebCamDevice[] devices
        {
            get
            {
                string names = Environment.GetEnvironmentVariable("WEBCAM_DEVICES") ?? string.Empty;
                return names.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(n => new WebCamDevice { name = n.Trim() }).ToArray();
            }
        }

        /// <summary>
        /// Play only sets a flag and captures no frames, unlike Unity.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className) { }
        public T Call<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(methodName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)(Environment.GetEnvironmentVariable("ANDROID_ID") ?? Environment.MachineName);
        }
    }
}
