/*
 * Bridges ShareSDK social features into the game: login and linking through WeChat or QQ, and
 * sharing for an in-game reward. The object survives scene loads, and Start attaches every SDK
 * result handler. The isLogin flag is set right after an Authorize request and read later in
 * OnAuthResultHandler. It decides whether the returned id logs in or links the current account. A
 * successful share grants a reward and starts a cooldown. Two flags, each reset by Timer.Wait,
 * block repeated share requests and repeated rewards.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using cn.sharesdk.unity3d;
using CodeStage.AntiCheat.ObscuredTypes;

public class Mob_Share : Singleton<Mob_Share>
{
    // Use this for initialization

    public ShareSDK ssdk;
    public bool isLogin = true;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        ssdk = gameObject.GetComponent<ShareSDK>();
        // Handlers are attached here, so any Authorize or share call made before Start has no
        // handler.
        ssdk.authHandler = OnAuthResultHandler;
        ssdk.shareHandler = OnShareResultHandler;
        ssdk.showUserHandler = OnGetUserInfoResultHandler;
        ssdk.getFriendsHandler = OnGetFriendsResultHandler;
        ssdk.followFriendHandler = OnFollowFriendResultHandler;
    }

    public void AuthorizeWeChat()
    {
        ssdk.Authorize(PlatformType.WeChat);
        // isLogin is read only when the asynchronous auth result arrives, so a later call that
        // flips it before then changes what that result does.
        isLogin = true;
    }

    public void AuthorizeQQ()
    {
        ssdk.Authorize(PlatformType.QQ);
        isLogin = true;
    }

    /// <summary>
    /// A guest login skips ShareSDK and goes straight to a device-id login.
    /// </summary>
    public void AuthorizeGuest()
    {
        Singleton<LoginManager>.Instance.LoginWithDevice();
        isLogin = true;
    }

    public void LinkQQ()
    {
        ssdk.Authorize(PlatformType.QQ);
        // false tells OnAuthResultHandler to link the QQ id to the current account rather than log
        // in with it.
        isLogin = false;
    }

    void OnAuthResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {

            print("authorize success !" + "Platform :" + type);
            Hashtable userResult = ssdk.GetAuthInfo(type);
            print("get user info result =====================>:");
            print("" + MiniJSON.jsonEncode(userResult));
            // Some platforms return the id under "userID" and others under "uid". The second key
            // is used only when the first is null.
            System.Object userID = userResult["userID"];
            if (userResult["userID"]==null) {
                userID = userResult["uid"];
            }
            
            print("userID==============>:" + userID);
            // The platform's integer enum value is prefixed to the id. For example, type value 3
            // with id "abc" gives "3-abc", so the same raw id on two platforms maps to different
            // custom ids.
            string uid = (int)type + "-" + userID;
            if (isLogin)
            {
                Singleton<LoginManager>.Instance.LoginWithCustom(uid);
            }
            else
            {
                Singleton<LoginManager>.Instance.LinkCustomAsync(uid);
            }
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    void OnGetUserInfoResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get user info result :");
            print("" + MiniJSON.jsonEncode(result));
            print("Get userInfo success !" + "Platform :" + type);

        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    //分享回调
    void OnShareResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            // The flag guards against a second success callback granting the reward twice before
            // Timer.Wait(5, ...) clears it.
            if (!WaitForShareReturn)
            {
                // The base reward is 15, and sharing to WeChat Moments doubles it to 30. The same
                // number is shown in the message and passed to changeXingYunCao.
                int howMuchXYC = 15;
                if (type == PlatformType.WeChatMoments)
                {
                    howMuchXYC *= 2;
                }
                C_Client.show_littleNews_XYC("获得 {0} 幸运草！", "<color=#ffff00>" + howMuchXYC + "</color>");

                // This starts the share cooldown that toShare checks. Sharing is refused until
                // C_Date lowers the value to 0 or below.
                C_Date.Instance.XYC_FXcd = 86400;
                C_pan_XingYunCao.changeXingYunCao(howMuchXYC);
                WaitForShareReturn = true;
                //等待解锁等待调用解锁 解锁后标记为未等待还可调用
                Timer.Wait(5, () => WaitForShareReturn = false);
            }
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");

        }
    }

    //好友列表回调
    void OnGetFriendsResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("get friend list result :");
            print("" + MiniJSON.jsonEncode(result));
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    //关注好友回调
    void OnFollowFriendResultHandler(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            print("Follow friend successfully !");
        }
        else if (state == ResponseState.Fail)
        {
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// WaitForShareReturn limits rewards, and WaitForShare limits share requests. Each one is
    /// cleared only by its own Timer.Wait callback.
    /// </summary>
    bool WaitForShareReturn = false;
    bool WaitForShare = false;
    public void toShare()
    {
        if (!WaitForShare)
        {
            // Sharing is allowed only when the cooldown set by a previous reward has run out.
            if (C_Date.Instance.XYC_FXcd <= 0)
            {
                //分享
                string site = "https://www.taptap.com/app/70177";
                ShareContent content = new ShareContent();
                content.SetText("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n" + site);
                content.SetImageUrl("https://img.example/share.jpg");
                content.SetTitle("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n" + site);
                content.SetTitleUrl(site);
                content.SetSite("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n" + site);
                content.SetSiteUrl(site);
                content.SetUrl(site);
                content.SetComment("990亿亿血量的BOSS来袭！勇士，拿起你的剑，召集你的伙伴，一起来打败它！\n" + site);
                content.SetShareType(ContentType.Webpage);
                // This opens the platform picker. The reward comes only later, from
                // OnShareResultHandler, and only if the share succeeds.
                ssdk.ShowPlatformList(null, content, 100, 100);
                // The flag is set even if the player cancels the picker, so toShare stays blocked
                // until the timer clears it.
                WaitForShare = true;
                //等待解锁等待调用解锁 解锁后标记为未等待还可调用
                Timer.Wait(5, () => WaitForShare = false);
            }
            else
            {
                C_Client.show_littleNews("分享冷却中~");
            }
        }
        else
        {
            C_Client.show_littleNews("请稍等再试~");
        }
    }
}
