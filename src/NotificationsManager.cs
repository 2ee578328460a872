/*
 * Receives Nakama notifications after login and acts on them. OnLoginSucceeded sets
 * OnNotification, lists stored notifications once, then subscribes to pushes from the
 * NakamaManager socket; regaining focus lists again from the saved cursor. Both paths feed
 * OnNormalNotification, which skips ids it has already handled and then acts on the code: tips,
 * logout when another device logs in, or friend-request messages.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nakama;
using UnityEngine;

public class TipsContent
{
    public string[] args;
}
public class NotificationsManager : Singleton<NotificationsManager>
{
    public Action<IApiNotification> OnNotification;

    public int listLimit = 100;
    private string newCursor = null;
    private HashSet<string> handledIds = new HashSet<string>();   //推送来的通知，之后列表里还会再列出一次

    private void Awake()
    {
    }

    /// <summary>
    /// OnNotification is assigned before listing because ListNotificationsAsync calls it; pushes
    /// are only received if the socket already exists at this point.
    /// </summary>
    public async Task OnLoginSucceeded()
    {
        OnNotification = notification =>
        {
            OnNormalNotification(notification);
        };
        await ListNotificationsAsync();
        if (Singleton<NakamaManager>.Instance.Socket!=null)
        {
            Singleton<NakamaManager>.Instance.Socket.ReceivedNotification += notification =>
            {
                OnNotification(notification);
            };
        }
    }

    private void OnNormalNotification(IApiNotification notification)
    {
        // HashSet.Add returns false for an id seen before, so a notification that comes both
        // pushed and listed is handled once.
        if (!handledIds.Add(notification.Id))
        {
            return;
        }
        Log("OnNormalNotification:"+notification.Code+","+notification.Subject+","+notification.Content);
        //通用的通知格式{"args":[]}
        switch (notification.Code)
        {
            case 1:
                //显示提示
                var tc = JsonUtility.FromJson<TipsContent>(notification.Content);
                Singleton<UIManager>.Instance.ShowTips(notification.Subject,tc.args);
                Debug.Log("Tip:"+notification.Subject+","+notification.Content);
                break;
            case 404:
                // Code 404 carries a session token in Subject; a token other than this device's
                // current one means another login, so this device logs out.
                if (!notification.Subject.Equals(Singleton<NakamaManager>.Instance.authToken))
                {
                    Debug.Log("已在其它设备登录");
                    Singleton<LoginManager>.Instance.Logout(SessionDisConnectType.OtherDeviceLogin);
                }
                break;
            case -2:
                Singleton<UIManager>.Instance.ShowTips("添加好友请求");
                break;
            case -3:
                Singleton<UIManager>.Instance.ShowTips("接受好友请求");
                break;
        }
    }

    public async void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            await ListNotificationsAsync();
        }
    }

    public async Task ListNotificationsAsync()
    {
         // Returns quietly before login, while there is no client or session.
         if (Singleton<NakamaManager>.Instance.Client == null || Singleton<NakamaManager>.Instance.Session == null)
        {
            return;
        }

        var result = await Singleton<NakamaManager>.Instance.Client.ListNotificationsAsync(Singleton<NakamaManager>.Instance.Session, listLimit, newCursor);
        // The cacheable cursor is kept so the next call lists only notifications newer than this
        // batch.
        newCursor = result.CacheableCursor;
        foreach (var notification in result.Notifications)
        {
            OnNotification(notification);
        }

    }

    private void OnApplicationQuit()
    {
    }
}
