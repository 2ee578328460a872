/*
 * Wires scene-specific behaviour into LoginManager and NakamaManager. Configure hands them
 * callbacks for the waiting UI, login and link results, and session loss. After a login succeeds,
 * the player is asked for a display name if they have none, and then OnEnterGame loads game data
 * and notifications before loading Scene_Main. Socket connect and disconnect handlers are
 * registered before that loading, so a reconnect shows and hides the waiting UI. When isEnterGame
 * is false, a successful login only hides the waiting UI and stays in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoginConfig : ConfigBehaviour
{
    public bool isEnterGame = true;
    public bool isAutoLoginWithDevice = false;

    /// <summary>
    /// This must run before LoginManager.Start, which calls OnLoginSucceeded directly when a
    /// session is already saved.
    /// </summary>
    public override void Configure()
    {
        Singleton<LoginManager>.Instance.isAutoLoginWithDevice = isAutoLoginWithDevice;
        Singleton<LoginManager>.Instance.OnBeforeLogin = delegate
        {
            Singleton<UIManager>.Instance.ShowWaitingUI("正在登录中...");
        };
        Singleton<LoginManager>.Instance.OnAutoBeforeLogin = delegate
        {
            Singleton<UIManager>.Instance.ShowWaitingUI("自动登录中...");
        };
        Singleton<LoginManager>.Instance.OnLoginSucceeded = OnLoginSucceeded;
        Singleton<LoginManager>.Instance.OnLoginFailed = OnLoginFailed;
        Singleton<LoginManager>.Instance.OnLinkSuccessed = OnLinkSuccessed;
        Singleton<LoginManager>.Instance.OnLinkFailed = OnLinkFailed;

        Singleton<NakamaManager>.Instance.OnSessionDisConnected = OnSessionDisConnected;
    }

    private void OnSessionDisConnected(SessionDisConnectType t)
    {
        Debug.Log("OnSessionDisConnected=========");
        // The scene-load coroutine is enqueued on UnityMainThreadDispatcher, so it runs on Unity's
        // main thread. The tip about a login on another device shows only after Scene_Login has
        // loaded, and only for OtherDeviceLogin.
        UnityMainThreadDispatcher.Instance().Enqueue(Singleton<LoginManager>.Instance.LoadScene("Scene_Login", () =>
        {
            if (t == SessionDisConnectType.OtherDeviceLogin)
            {
                Singleton<UIManager>.Instance.ShowTips("已在其它设备登录");
            }
        }));
    }

    private async void OnLoginSucceeded()
    {
        try
        {
            if (!isEnterGame)
            {
                Singleton<UIManager>.Instance.HideWaitingUI();
                return;
            }
            Debug.Log("OnLoginSucceeded");
            // GameDataManager must be prepared before user.DisplayName is read.
            await Singleton<GameDataManager>.Instance.OnBeforeLoginSucceeded();
            // A player without a display name must pick one first. The return below leaves the
            // name button's listener as the only path to OnEnterGame.
            if (string.IsNullOrEmpty(Singleton<GameDataManager>.Instance.user.DisplayName))
            {
                PlayerNamePanelController nameUI = Singleton<UIManager>.Instance.ShowPlayerNameUI();
                nameUI.button.onClick.AddListener(async () =>
                {
                    try
                    {
                        // The trimmed length must be from 1 to 24 characters. SetDisplayName
                        // receives the untrimmed text.
                        if (nameUI.input.text.Trim().Length == 0)
                        {
                            Singleton<UIManager>.Instance.ShowTips("名字不能为空");
                            return;
                        }
                        else if (nameUI.input.text.Trim().Length > 24)
                        {
                            Singleton<UIManager>.Instance.ShowTips("名字太长了");
                            return;
                        }
                        await Singleton<GameDataManager>.Instance.SetDisplayName(nameUI.input.text);
                    }
                    catch (System.Exception)
                    {
                        Singleton<UIManager>.Instance.ShowTips("名字被占用");
                        throw new System.Exception("名字被占用");
                    }
                    OnEnterGame();
                });
                return;
            }
            OnEnterGame();
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
            Singleton<UIManager>.Instance.ShowTips("登录异常");
            Singleton<UIManager>.Instance.HideWaitingUI();
        }
    }

    private async void OnEnterGame()
    {
        try
        {

            // The handlers are registered before the data loads, so socket events during loading
            // already update the waiting UI.
            Singleton<NakamaManager>.Instance.addActionOnSocketConnected(OnSocketConnected);
            Singleton<NakamaManager>.Instance.addActionOnSocketDisConnected(OnSocketDisConnected);

            // The order matters: game data first, then notifications. The waiting UI is hidden and
            // Scene_Main loaded only after both finish.
            await Singleton<GameDataManager>.Instance.OnLoginSucceeded();
            await Singleton<NotificationsManager>.Instance.OnLoginSucceeded();

            Singleton<UIManager>.Instance.HideWaitingUI();

            SceneManager.LoadScene("Scene_Main");


        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
            Singleton<UIManager>.Instance.HideWaitingUI();
            // An exception whose message is exactly the "game version too old" text gets no tip.
            // Every other message is shown to the player.
            if (!"游戏版本过旧".Equals(e.Message))
            {
                Debug.Log(e.Message);
                Singleton<UIManager>.Instance.ShowTips(e.Message);
            }
        }

    }

    /// <summary>
    /// reason is the exception text from LoginManager. It is logged, and the player sees only a
    /// generic network message.
    /// </summary>
    void OnLoginFailed(string reason)
    {
        Singleton<UIManager>.Instance.HideWaitingUI();
        Singleton<UIManager>.Instance.ShowTips("登录失败，请检查网络");
        Singleton<LoginManager>.Instance.Log("登录失败：" + reason);
    }

    void OnLinkSuccessed()
    {
        Singleton<UIManager>.Instance.ShowTips("绑定成功");
    }

    void OnLinkFailed()
    {
        Singleton<UIManager>.Instance.ShowTips("绑定失败");
    }
    void OnSocketConnected()
    {
        Debug.Log("OnSocketConnected=========");
        Singleton<UIManager>.Instance.HideWaitingUI();
    }

    /// <summary>
    /// The waiting UI stays up until OnSocketConnected hides it.
    /// </summary>
    void OnSocketDisConnected()
    {
        Debug.Log("OnSocketDisConnected========");
        Singleton<UIManager>.Instance.ShowWaitingUI("重新连接中...");
    }

}
