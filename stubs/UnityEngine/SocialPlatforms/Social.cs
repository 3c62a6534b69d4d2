// Stand-in for UnityEngine.SocialPlatforms and Social: the active platform and its local user.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        string id { get; }
        bool authenticated { get; }
        Texture2D image { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Null until set here, so localUser throws. Unity starts with a local platform.
        /// </summary>
        public static SocialPlatforms.ISocialPlatform Active { get; set; }
        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }
    }
}
