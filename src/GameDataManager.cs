/*
 * Holds the signed-in player's account, wallet, server config and cloud save, and moves save data
 * between the local FileBasedPrefs file and Nakama storage under collection gameName, key "cloud".
 * Login runs in two steps. OnBeforeLoginSucceeded loads the config, whose version check can throw
 * to stop login, and then the account. OnLoginSucceeded reads the cloud object, uploads the local
 * save if the cloud was never saved, and then rewrites the local save from the cloud copy. A
 * LoginManager logout event clears the user, wallet and cloud data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Protobuf;
using I2.Loc;
using Nakama;
using UnityEngine;
using UnityEngine.UI;

public class GameDataManager : Singleton<GameDataManager>
{
    /// <summary>
    /// Serves both as the storage collection and as the RPC id prefix, giving ids such as
    /// "daboss.timestamp".
    /// </summary>
    public string gameName = "daboss";
    public WalletData wallet = new WalletData();

    public AndroidPlatform androidPlatform;
    public GameConfigData gameConfig;
    public IApiUser user;
    public CloudData cloudData = new CloudData();

    private void Awake()
    {
        Singleton<LoginManager>.Instance.OnLogouted += this.OnLogouted;
    }


    public void OnLogouted()
    {
        this.user = null;
        this.wallet.Clear();
        this.cloudData.Clear();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }

    /// <summary>
    /// Passes displayName as both the username and the display name, along with the current
    /// localization language code. It then re-reads the account so user and wallet reflect the
    /// change.
    /// </summary>
    public async Task SetDisplayName(string displayName)
    {
        await Singleton<NakamaManager>.Instance.Client.UpdateAccountAsync(Singleton<NakamaManager>.Instance.Session, displayName, displayName, null, LocalizationManager.CurrentLanguageCode);
        await GetAccountData();
    }

    public async Task OnBeforeLoginSucceeded()
    {
        await this.LoadGameConfigData();
        await GetAccountData();
    }

    public async Task OnLoginSucceeded()
    {
        // The order matters. The cloud object must be read before ChangeToCloudData checks
        // is_save. UpdateCloudData requires is_save to be true, and ChangeToCloudData's upload
        // sets it when the cloud had never been saved.
        await this.GetCloudData();
        await this.ChangeToCloudData();
        await this.UpdateCloudData();
    }

    /// <summary>
    /// Makes the cloud copy authoritative. After the is_save and cheating checks, it rewrites the
    /// local save file from the Base64 data, or deletes all local prefs when the cloud data is
    /// empty.
    /// </summary>
    public async Task UpdateCloudData()
    {
        string userId = Singleton<LoginManager>.Instance.GetUserID();
        if (!this.cloudData.is_save)
        {
            throw new Exception("云端数据转换失败，请联系管理员\n账号ID:" + userId);
        }

        // IsUnityDevelopmentBuild as written returns false, so a flagged account always takes the
        // throwing branch and login stops.
        if (this.cloudData.isCheating)
        {
            if (GameUtil.IsUnityDevelopmentBuild())
            {
                Debug.LogError("存在作弊行为，账号ID:" + userId);
            }
            else
            {
                throw new Exception("存在作弊行为，请联系管理员\n账号ID:" + userId);
            }
        }

        if (!string.IsNullOrEmpty(this.cloudData.data))
        {
            FileBasedPrefs.OverwriteLocalSaveFile(JsonUtility.ToJson(FileBasedPrefs.ByteStringToFileBasedPrefsSaveFileModel(ByteString.FromBase64(this.cloudData.data))));
        }
        else
        {
            FileBasedPrefs.DeleteAll();
        }
    }

    public async Task ChangeToCloudData()
    {
        // Runs only for an account whose cloud object has never been marked saved, seeding it from
        // the local save.
        if (!this.cloudData.is_save)
        {
            string data = null;
            data = FileBasedPrefs.DataScrambler(FileBasedPrefs.GetSaveFileAsJson());
            await SaveToCloudData(data);
        }
    }

    public async Task<IApiStorageObjectAcks> SaveToCloudData(string data)
    {
        // When data is empty nothing is copied, but is_save is still set and the object is
        // written. An account with no local save is therefore marked saved with empty data.
        if (!string.IsNullOrEmpty(data))
        {
            var save = JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(data);

            this.cloudData.XYC_ChongZhiDuoShao = (int)save.GetValueFromKey("XYC_ChongZhiDuoShao", 0);
            this.cloudData.XingYunCao = (int)save.GetValueFromKey("XingYunCao", 0);
            ByteString saveBytes = FileBasedPrefs.GetSaveFileAsJsonToByteString(save);
            this.cloudData.data = saveBytes.ToBase64();
            DetectionCheating();
        }

        this.cloudData.is_save = true;
        return await SaveCloudData();
    }

    /// <summary>
    /// Flags when XingYunCao exceeds 1,000,000 while XYC_ChongZhiDuoShao is 0. For example,
    /// 1,000,001 with 0 is flagged, and 2,000,000 with 6 is not. This method never clears the flag.
    /// </summary>
    public void DetectionCheating()
    {
        if (this.cloudData.XingYunCao > 1000000 && this.cloudData.XYC_ChongZhiDuoShao == 0)
        {
            this.cloudData.isCheating = true;
        }
    }

    /// <summary>
    /// Polls in 233 ms steps, checking the limit before each wait. After 43 waits time reaches
    /// 10,019 ms, so the next check throws. The same budget is reset and reused while waiting for
    /// the SavePrefsManager callback, whose JSON becomes the result.
    /// </summary>
    public async Task<string> GetCloudDataFromOldCloud()
    {
        string cloudJson = null;
        int time = 0;
        while (!PomeloManager.isConnected)
        {
            if (time > 10 * 1000)
            {
                throw new Exception("连接服务器超时");
            }
            await Task.Delay(233);
            time += 233;
        }
        time = 0;
        bool isComplete = false;
        SavePrefsManager.GetCloudData((bool success, string json) =>
        {
            isComplete = true;
            if (!success)
            {
                throw new Exception("获得云端数据异常，请更新至最新版本！");
            }

            cloudJson = json;
        });
        while (!isComplete)
        {
            if (time > 10 * 1000)
            {
                throw new Exception("连接服务器超时");
            }
            await Task.Delay(233);
            time += 233;
        }
        return cloudJson;
    }

    public async Task<long> LoadTimeStampData()
    {
        IApiRpc apiRpc = await Singleton<NakamaManager>.Instance.RpcAsync(Singleton<GameDataManager>.Instance.gameName + ".timestamp", string.Empty);
        TimeStampData timeStampData = JsonUtility.FromJson<TimeStampData>(apiRpc.Payload);
        return timeStampData.timestamp;
    }

    public async Task LoadGameConfigData()
    {
        IApiRpc apiRpc = await Singleton<NakamaManager>.Instance.RpcAsync(Singleton<GameDataManager>.Instance.gameName + ".load_game_config", string.Empty);
        this.gameConfig = JsonUtility.FromJson<GameConfigData>(apiRpc.Payload);
        // Android and iOS players get their own download URL; every other platform uses the normal
        // one.
        string url = this.gameConfig.download_url.normal;
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
        {
            url = this.gameConfig.download_url.android;
        }
        else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer)
        {
            url = this.gameConfig.download_url.ios;
        }

        // Application.version must appear exactly in versions. Otherwise a confirm dialog offers
        // to open the URL and quit, and the throw stops the login chain whatever the player
        // chooses.
        if (!this.gameConfig.versions.Contains(UnityEngine.Application.version))
        {
            Singleton<UIManager>.Instance.ShowConform(() =>
            {
                UnityEngine.Application.OpenURL(url);
                UnityEngine.Application.Quit();
            }, "游戏版本过旧，是否前往更新？");
            Debug.Log("游戏版本过旧");
            throw new Exception("游戏版本过旧");
        }

        foreach (GameAnnouncementConfig announcement in this.gameConfig.announcement)
        {
            string prefName = "announcement_" + announcement.id;
            // An announcement applies when its version equals the app version or is "*". It keeps
            // showing until its PlayerPrefs flag "announcement_<id>" is nonzero, and GetFloat
            // returns 0 for an unset key.
            if (UnityEngine.Application.version.Equals(announcement.version) || "*".Equals(announcement.version))
            {
                if(PlayerPrefs.GetFloat(prefName) == 0)
                {
                    string desc = announcement.GetDesc();
                    if (!string.IsNullOrEmpty(desc))
                    {
                        UnityEngine.UI.Image popup = Singleton<UIManager>.Instance.ShowConform(null, desc);
                        // The flag is set only in this Yes handler. On Yes, a non-empty URL is
                        // copied to the clipboard in preference to the copy text.
                        popup.transform.Find("Image_UI").Find("Button_Yes").GetComponent<Button>().onClick.AddListener(() =>
                        {
                            PlayerPrefs.SetFloat(prefName, 1);
                            string announcementURL = announcement.GetURL();
                            if (!string.IsNullOrEmpty(announcementURL))
                            {
                                UniClipboard.SetText(announcementURL);
                                Singleton<UIManager>.Instance.ShowTips("已复制到剪贴板");
                            }
                            else
                            {
                                string announcementCopy = announcement.GetCopy();
                                if (!string.IsNullOrEmpty(announcementCopy))
                                {
                                    UniClipboard.SetText(announcementCopy);
                                    Singleton<UIManager>.Instance.ShowTips("已复制到剪贴板");
                                }
                            }
                            UnityEngine.Object.Destroy(popup);
                        });
                        Debug.Log(desc);
                    }
                }
            }
        }
    }

    public async Task GetAccountData()
    {
        // Any failure is replaced by an exception with a fixed message, so callers never see the
        // original cause.
        try
        {
            IApiAccount account = await Singleton<NakamaManager>.Instance.Client.GetAccountAsync(Singleton<NakamaManager>.Instance.Session);
            this.user = account.User;
            // Fills only the WalletData fields whose names match keys in the wallet JSON; other
            // fields keep their values.
            JsonUtility.FromJsonOverwrite(account.Wallet, this.wallet);
        }
        catch (Exception e)
        {
            throw new Exception("读取账号失败");
        }
    }

    public async Task GetCloudData()
    {
        try
        {
            await ReadDataFromServer(this.gameName, "cloud", cloudData);
        }
        catch (Exception e)
        {
            throw new Exception("更新游戏数据失败");
        }
    }

    public async Task<IApiStorageObjectAcks> SaveCloudData()
    {
        try
        {
            return await SaveDataToServer(gameName, "cloud", this.cloudData);
        }
        catch (Exception e)
        {
            throw new Exception("保存游戏数据失败");
        }
    }

    /// <summary>
    /// Reads the single object under Collection and Key owned by the session user and overwrites
    /// obj's fields from its JSON. If the server returns no object, obj is left untouched.
    /// </summary>
    public async Task ReadDataFromServer(string Collection, string Key, object obj)
    {
        IEnumerator<IApiStorageObject> enumerator = (await Singleton<NakamaManager>.Instance.Client.ReadStorageObjectsAsync(Singleton<NakamaManager>.Instance.Session, new StorageObjectId[]
        {
            new StorageObjectId
            {
                Collection = Collection,
                Key = Key,
                UserId = Singleton<NakamaManager>.Instance.Session.UserId
            }
        })).Objects.GetEnumerator();
        if (enumerator.MoveNext())
        {
            JsonUtility.FromJsonOverwrite(enumerator.Current.Value, obj);
        }
    }

    public async Task<IApiStorageObjectAcks> SaveDataToServer<T>(string Collection, string Key, T obj)
    {
        // Returns null instead of throwing when there is nothing to write or no client or session.
        // SaveCloudData and SaveToCloudData can therefore yield null acks.
        if (obj == null || Singleton<NakamaManager>.Instance.Client == null || Singleton<NakamaManager>.Instance.Session == null)
        {
            return null;
        }
        string value = JsonUtility.ToJson(obj);
        return await Singleton<NakamaManager>.Instance.Client.WriteStorageObjectsAsync(Singleton<NakamaManager>.Instance.Session, new WriteStorageObject[]
        {
            new WriteStorageObject
            {
                Collection = Collection,
                Key = Key,
                Value = value
            }
        });
    }

    public bool IsMine(string id)
    {
        // True only for a non-empty id equal to the loaded user's Id; after logout user is null,
        // so the result is false.
        return !string.IsNullOrEmpty(id) && GameDataManager.Instance.user != null && id.Equals(GameDataManager.Instance.user.Id);
    }
}


[Serializable]
public class WalletData : ISerializationCallbackReceiver
{
    [SerializeField]
    private double fxxker_gem;
    [SerializeField]
    private double fxxker_gold;
    [SerializeField]
    private double fxxker_remove_ad;

    public void OnAfterDeserialize()
    {
    }

    public void OnBeforeSerialize()
    {
    }

    public void Clear()
    {
    }
}
