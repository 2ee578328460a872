// Stand-in for MobTech's ShareSDK Unity plug-in (cn.sharesdk.unity3d), which no registry serves and whose
// native SDK and QQ/WeChat apps cannot be had. Authorize succeeds at once for the asked platform with a user
// id stable for this device and platform (GetAuthInfo gives it as "userID"); ShowPlatformList shares to the
// first listed platform (WeChat when none is listed, as a person would pick one) and succeeds. As with the
// native SDK, the handler is called later (the frame loop's next frame), not inside the call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        Unknown = 0,
        SinaWeibo = 1,
        WeChat = 22,
        WeChatMoments = 23,
        QQ = 24,
    }

    public enum ResponseState
    {
        Begin = 0,
        Success = 1,
        Fail = 2,
        Cancel = 3,
    }

    public enum ContentType
    {
        Auto = 0,
        Text = 1,
        Image = 2,
        Webpage = 4,
    }

    /// <summary>What a share sends: the values the Set* calls gave.</summary>
    public class ShareContent
    {
        readonly Hashtable content = new Hashtable();

        public void SetText(string text) { content["text"] = text; }
        public void SetImageUrl(string imageUrl) { content["imageUrl"] = imageUrl; }
        public void SetTitle(string title) { content["title"] = title; }
        public void SetTitleUrl(string titleUrl) { content["titleUrl"] = titleUrl; }
        public void SetSite(string site) { content["site"] = site; }
        public void SetSiteUrl(string siteUrl) { content["siteUrl"] = siteUrl; }
        public void SetUrl(string url) { content["url"] = url; }
        public void SetComment(string comment) { content["comment"] = comment; }
        public void SetShareType(ContentType shareType) { content["type"] = (int)shareType; }

        internal Hashtable GetShareParamsHashtable() { return (Hashtable)content.Clone(); }
    }

    public class ShareSDK : MonoBehaviour
    {
        public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

        public EventHandler authHandler;
        public EventHandler shareHandler;
        public EventHandler showUserHandler;
        public EventHandler getFriendsHandler;
        public EventHandler followFriendHandler;

        int reqID;
        readonly Dictionary<PlatformType, Hashtable> authInfo = new Dictionary<PlatformType, Hashtable>();

        /// <summary>Signs in to the platform; authHandler then gets Success with the user's id.</summary>
        public int Authorize(PlatformType platform)
        {
            int id = ++reqID;
            string userID = UserIdFor(platform);
            authInfo[platform] = new Hashtable { { "userID", userID }, { "token", Guid.NewGuid().ToString("N") }, { "expiresIn", 7200 } };
            Hashtable result = new Hashtable { { "userID", userID } };
            EngineLoop.Post(() => authHandler?.Invoke(id, ResponseState.Success, platform, result));
            return id;
        }

        /// <summary>The sign-in of the platform (userID, token), empty before Authorize.</summary>
        public Hashtable GetAuthInfo(PlatformType platform)
        {
            Hashtable info;
            return authInfo.TryGetValue(platform, out info) ? (Hashtable)info.Clone() : new Hashtable();
        }

        /// <summary>Shares the content to the first of the listed platforms; shareHandler then gets Success.</summary>
        public int ShowPlatformList(PlatformType[] platforms, ShareContent content, int x, int y)
        {
            int id = ++reqID;
            PlatformType platform = platforms != null && platforms.Length > 0 ? platforms[0] : PlatformType.WeChat;
            Hashtable result = content != null ? content.GetShareParamsHashtable() : new Hashtable();
            Debug.Log("ShareSDK: shared to " + platform + ": " + result["text"]);
            EngineLoop.Post(() => shareHandler?.Invoke(id, ResponseState.Success, platform, result));
            return id;
        }

        static string UserIdFor(PlatformType platform)
        {
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
                hash = sha.ComputeHash(Encoding.UTF8.GetBytes(SystemInfo.deviceUniqueIdentifier + "/" + platform));
            return BitConverter.ToString(hash, 0, 8).Replace("-", "");
        }
    }
}
