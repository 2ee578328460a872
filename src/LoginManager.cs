/*
 * Drives player login against Nakama and reports each outcome through public Action fields, which
 * LoginConfig assigns. Start either logs in with the device id or reuses a session stored in
 * PlayerPrefs. Custom-id login and account linking are started from Mob_Share. The last id used is
 * kept under UserIDPrefName. LoadScene is a coroutine that loads a scene asynchronously and calls
 * back once it is active.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoginManager : Singleton<LoginManager>
{
    public const string UserIDPrefName = "login.user_id";
    public bool isAutoLoginWithDevice;
    public Action OnAutoBeforeLogin;
    public Action OnBeforeLogin;
    public Action OnLoginSucceeded;
    public Action<string> OnLoginFailed;
    public Action OnLogouted;
    public Action OnLinkSuccessed;
    public Action OnLinkFailed;

    void Start()
    {

        // A stored session triggers OnLoginSucceeded without any network login. OnLoginSucceeded
        // is called without a null check, so it must be assigned before Start runs.
        if (isAutoLoginWithDevice)
        {
            LoginWithDevice();
        }
        else
        {
            if (Singleton<NakamaManager>.Instance.IsSessionWithPlayPrefs())
            {
                OnAutoBeforeLogin?.Invoke();
                OnLoginSucceeded();
            }
        }
    }

    public void Login()
    {
        Log("Login");
        LoginWithDevice();
    }

    public void Logout(SessionDisConnectType t = SessionDisConnectType.Logout)
    {
        Singleton<NakamaManager>.Instance.SessionDisConnect(t);
    }

    public IEnumerator LoadScene(string sceneName, Action OnSceneLoaded)
    {

        // Activation is held back so the load can be watched. Unity then stops progress near 0.9
        // until allowSceneActivation is set again.
        AsyncOperation async =  SceneManager.LoadSceneAsync(sceneName);
        //添加标记，不允许场景跳转
        async.allowSceneActivation = false;
        //判断是否异步加载结束
        while (!async.isDone)
        {


            print("async.progress:" + async.progress);
            //当资源加载完毕后 progress会在0.9附近停止
            if (Mathf.Approximately(async.progress, 0.9f))
            {
                //跳转场景
                async.allowSceneActivation = true;
            }
            yield return null;
        }
        // This runs only after the new scene is active.
        OnSceneLoaded();
    }

    public async void LoginWithCustom(string id)
    {
        print("LoginWithCustom:" + id);
        try
        {
            OnBeforeLogin?.Invoke();
            // The id is saved before the server call, so it stays stored even if the login fails.
            PlayerPrefs.SetString(UserIDPrefName, id);
            await Singleton<NakamaManager>.Instance.LoginWithCustom(id);
            OnLoginSucceeded();
        }
        catch (Exception e)
        {
            // The full exception text becomes the reason passed to OnLoginFailed.
            OnLoginFailed(e.ToString());
        }
    }

    public async void LinkCustomAsync(string id)
    {
        print("LinkCustomAsync:" + id);
        try
        {
            await Singleton<NakamaManager>.Instance.LinkCustomAsync(id);
            // Unlike login, the id is saved only after the link succeeds.
            PlayerPrefs.SetString(UserIDPrefName, id);
            Debug.Log("OnLinkSuccessed");
            OnLinkSuccessed();
        }
        catch (Exception)
        {

            OnLinkFailed();
        }
    }

    public async void LoginWithDevice()
    {
        print("LoginWithDevice");
        try
        {
            OnBeforeLogin?.Invoke();
            // The device identifier is stored as the user id, so GetUserID returns it afterwards.
            PlayerPrefs.SetString(UserIDPrefName, SystemInfo.deviceUniqueIdentifier);
            await Singleton<NakamaManager>.Instance.LoginWithDevice();
            OnLoginSucceeded();
        }
        catch (Exception e)
        {
            OnLoginFailed(e.ToString());
        }
    }

    /// <summary>
    /// Returns an empty string if no login has stored an id yet.
    /// </summary>
    public string GetUserID()
    {
        return PlayerPrefs.GetString(UserIDPrefName);
    }
}
