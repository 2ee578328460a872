/*
 * Holds one Nakama client, session and realtime socket as a singleton, plus a second set of match
 * client, session and socket. newClient must run before any login; each Login method
 * authenticates, saves the auth token in PlayerPrefs under SessionPrefName, then opens the socket
 * through createWebSocket. A loop started in Start calls CheckConnect about once a second until
 * quit, and regaining focus calls it too; it logs out an expired session, renews one close to
 * expiry and reconnects dropped sockets. SessionDisConnect closes everything and reports the
 * reason through OnSessionDisConnected.
 */
using System.Threading.Tasks;
using Nakama;
using UnityEngine;

public class NakamaManager : Singleton<NakamaManager>
{
    /// <summary>
    /// Listeners for socket open and close, managed through the add and remove methods and wiped by
    /// SessionDisConnect.
    /// </summary>
    private System.Action OnSocketConnected;
    private System.Action OnSocketDisConnected;
    /// <summary>
    /// Raised last in SessionDisConnect with the reason for the teardown.
    /// </summary>
    public System.Action<SessionDisConnectType> OnSessionDisConnected;

    private IClient _client;

    public IClient Client => _client;
    // 好友类
    private ISession _session;
    // Update session when we connect, reconnect, or add an authentication method to our user account.
    public ISession Session => _session;

    private ISocket _socket;
    public ISocket Socket => _socket;

    /// <summary>
    /// A session counts as valid only while it exists and has not expired; CheckConnect logs out
    /// once this turns false.
    /// </summary>
    public bool IsSessionValid => _session != null && !_session.IsExpired;
    public bool IsSocketConnected => _socket != null && _socket.IsConnected;

    // 匹配对局类
    public IClient MatchClient { get; private set; }
    /// <summary>
    /// CheckConnect reconnects MatchSocket with MatchSession when it has dropped, apart from the
    /// main socket.
    /// </summary>
    public ISession MatchSession { get; private set; }
    public ISocket MatchSocket { get; private set; }

    private bool isQuit;

    private void Start()
    {
        // Not awaited, so the loop keeps running in the background while Start returns at once.
        CheckConnectLoop();
    }

    private async Task CheckConnectLoop()
    {
        // isQuit, set in OnApplicationQuit, ends the loop after the current one-second wait.
        while (!isQuit)
        {
            CheckConnect();
            await Task.Delay(1000);
        }
    }

    public NakamaConfigData mainServerConfig;
    /// <summary>
    /// Keeps the config and builds the client from its scheme, host, port and server key; Login and
    /// socket calls use _client, so this must come first.
    /// </summary>
    public void newClient(NakamaConfigData config)
    {
        mainServerConfig = config;
        newClient(config.scheme, config.host, config.port, config.server_key);
    }

    public void newClient(string scheme, string host, int port, string serverKey)
    {
        _client = new Nakama.Client(scheme, host, port, serverKey);
    }


    public const string SessionPrefName = "nakama.session";
    /// <summary>
    /// Current token, saved to PlayerPrefs on login and renewal and cleared on disconnect.
    /// </summary>
    public string authToken;

    /// <summary>
    /// Restores a saved session from the stored token alone, without a server call; returns true
    /// and adopts it only when the token is non-empty and the restored session has not expired.
    /// </summary>
    public bool IsSessionWithPlayPrefs()
    {
        // First get the auth token we stored as the gameplay progressed. Can store other data here too. 
        // PlayerPrefs won't be secure, so we recommend you challenge the deviceId from a server.
        var authToken = PlayerPrefs.GetString(SessionPrefName);
        if (!string.IsNullOrEmpty(authToken))
        {
            // We have a token, restore the user's session from saved auth token.
            var restoredSession = Nakama.Session.Restore(authToken);
            if (!restoredSession.IsExpired)
            {
                this.authToken = authToken;
                _session = restoredSession;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Shape of the connect.reconnect RPC reply read by CheckConnect; only token is used.
    /// </summary>
    [System.Serializable]
    public class ReconnectPayload
    {
        public string token;
    }


    /// <summary>
    /// Disposes any earlier socket, then attaches the Connected and Closed handlers before
    /// ConnectAsync so the first connect event reaches OnSocketConnected; it connects with
    /// _session, so a login or restore must come first.
    /// </summary>
    public async Task createWebSocket()
    {
        Log("createWebSocket======");
        if (_socket != null)
        {
            _socket.Dispose();
        }

        _socket = _client.NewSocket();

        _socket.Connected += () => { 
            Log("Socket connected.");
            OnSocketConnected?.Invoke();
        };
        _socket.Closed += (reason) => {
            Log("Socket disconnected.");
            OnSocketDisConnected?.Invoke();
        };


        await _socket.ConnectAsync(_session);
    }

    public void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            CheckConnect();
        }
    }

    /// <summary>
    /// Returns at once without a session. An expired session leads to logout; a valid one that will
    /// expire within a day is replaced by a fresh token from the connect.reconnect RPC. Afterwards
    /// each socket that exists but is disconnected is reconnected.
    /// </summary>
    public async void CheckConnect()
    {
        if (_session == null)
        {
            return;
        }
        
        if (!IsSessionValid)
        {
            SessionDisConnect(SessionDisConnectType.Logout);
        }
        else
        {
            // A token expiring in 20 hours counts as expired at now plus one day and is renewed;
            // one expiring in three days is left as it is.
            var dDate = System.DateTime.UtcNow.AddDays(1);
            if (Session.HasExpired(dDate))
            {
                // 过期前续期
                var result = await Client.RpcAsync(Session, "connect.reconnect", "{}");
                var payload = JsonUtility.FromJson<ReconnectPayload>(result.Payload);
                authToken = payload.token;
                // Saving the renewed token lets IsSessionWithPlayPrefs restore it on the next
                // launch.
                PlayerPrefs.SetString(SessionPrefName, authToken);
                _session = Nakama.Session.Restore(authToken);
            }
        }

        if (Socket != null && !IsSocketConnected)
        {
            await Socket.ConnectAsync(_session);
        }

        if (MatchSocket != null && !MatchSocket.IsConnected)
        {
            await MatchSocket.ConnectAsync(MatchSession);
        }
    }

    /// <summary>
    /// Also runs the action at once if the socket is already connected, so a late subscriber still
    /// learns the current state.
    /// </summary>
    public void addActionOnSocketConnected(System.Action action)
    {
        OnSocketConnected += action;
        if (_socket!=null && IsSocketConnected)
        {
            action();
        }
    }

    public void removeActionOnSocketConnected(System.Action action)
    {
        OnSocketConnected -= action;
    }

    /// <summary>
    /// Runs the action at once only if a socket exists and is disconnected; with no socket it is
    /// only stored.
    /// </summary>
    public void addActionOnSocketDisConnected(System.Action action)
    {
        OnSocketDisConnected += action;
        if (_socket!=null && !IsSocketConnected)
        {
            action();
        }
    }

    public void removeActionOnSocketDisConnected(System.Action action)
    {
        OnSocketDisConnected -= action;
    }

    /// <summary>
    /// Authenticates with the device's unique identifier, saves the token, then opens the socket;
    /// the other Login methods follow the same order.
    /// </summary>
    public async Task LoginWithDevice()
    {
        var deviceId = SystemInfo.deviceUniqueIdentifier;
        _session = await _client.AuthenticateDeviceAsync(deviceId);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        Log(_session.UserId);
        
        await createWebSocket();
    }
    
    public async Task LoginWithCustom(string id)
    {
        _session = await _client.AuthenticateCustomAsync(id);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        Log(_session.UserId);

        await createWebSocket();
    }

    public async Task LoginWithGameCenter(string bundleId, string playerId, string publicKeyUrl, string salt, string signature,
        string timestampSeconds)
    {
        _session = await _client.AuthenticateGameCenterAsync(bundleId, playerId, publicKeyUrl, salt, signature,
            timestampSeconds);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        Log(_session.UserId);
        
        await createWebSocket();
    }

    public async Task LoginWithGoogle(string oauthToken)
    {
        _session = await _client.AuthenticateGoogleAsync(oauthToken);
        authToken = _session.AuthToken;
        PlayerPrefs.SetString(SessionPrefName, authToken);
        Log(_session.UserId);
        
        await createWebSocket();
    }

    /// <summary>
    /// Closes and drops the socket, clears all socket listeners so subscribers must register again,
    /// forgets the session and stored token, and only then raises OnSessionDisConnected with the
    /// reason.
    /// </summary>
    public async void SessionDisConnect(SessionDisConnectType t)
    {
        Debug.Log("SessionDisConnect:"+t);

        if (_socket != null)
        {
            await _socket.CloseAsync();
            _socket.Dispose();
            _socket = null;
        }

        OnSocketConnected = null;
        OnSocketDisConnected = null;
        
        _session = null;
        authToken = null;
        PlayerPrefs.SetString(SessionPrefName, "");
        OnSessionDisConnected?.Invoke(t);
    }

    /// <summary>
    /// Calls a server RPC with the current Session, so a login or restore must have happened first.
    /// </summary>
    public async Task<IApiRpc> RpcAsync(string id, string payload)
    {
        return await Client.RpcAsync(Session, id, payload);
    }

    public async Task LinkCustomAsync(string customId)
    {
        await Client.LinkCustomAsync(Session, customId);
    }

    public async Task<IApiLeaderboardRecord> WriteLeaderboardRecordAsync(string name, long score)
    {
        // Maps the configured leaderboard name to its server id; the name must match an entry in
        // gameConfig.leaderboard.
        var leaderboardConfig = Singleton<GameDataManager>.Instance.gameConfig.leaderboard.Find(x => x.name.Equals(name));
        return await Client.WriteLeaderboardRecordAsync(Session, leaderboardConfig.id, score);
    }


    /// <summary>
    /// Starts closing the socket without waiting for it and sets isQuit so the polling loop ends.
    /// </summary>
    private void OnApplicationQuit()
    {
        Debug.Log("OnApplicationQuit");
        _socket?.CloseAsync();
        isQuit = true;
    }
}
