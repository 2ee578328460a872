/*
 * Wraps two key-value stores behind one static API: FileBasedPrefs, a save file, and
 * ObscuredPrefs. Reads come from the file store whenever IsSavedFilePrefs holds and from
 * ObscuredPrefs otherwise. Writes and deletes always reach ObscuredPrefs, and also reach the file
 * when it exists. The whole save goes to the cloud either as scrambled JSON through
 * GameDataManager or as base64 protobuf over the connector, keyed by device ID and checkCode. A
 * restore decodes the server copy, overwrites the local save file and loads Scene_null, where
 * SceneNullUse reloads Scene_Main.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.Storage;
using Proto;

public static class SavePrefsManager
{
    /// <summary>
    /// When false, every getter reads ObscuredPrefs and the setters skip the file store, even if a
    /// save file exists.
    /// </summary>
    public static bool isUseFilePrefs = true;

    public static string saveTableName="Cloud";
    /// <summary>
    /// 前端后端存取校验码
    /// </summary>
    public static string checkCode = "CHECK_CODE_PLACEHOLDER";


    /// <summary>
    /// This is checked on every get, set and delete call, so creating or removing the save file
    /// switches the read source at once.
    /// </summary>
    public static bool IsSavedFilePrefs()
    {
        return isUseFilePrefs && FileBasedPrefs.DoesSaveFileExist();
    }

    /// <summary>
    /// Flushes the file to disk, then uploads it; any exception from the upload is logged and shown
    /// as a network tip instead of propagating.
    /// </summary>
    public static void SaveFilePrefbs(bool saveToCloud = false, bool isShowTips = false)
    {
        FileBasedPrefs.ManualySave();

        try
        {
            SaveToNakama();
        }
        catch (Exception e)
        {
            Singleton<UIManager>.Instance.ShowTips("保存数据失败，请检查网络");
            Debug.LogError(e.ToString());
        }
    }

    public static void SaveToNakama()
    {
        Debug.Log("SaveToNakama");
        // The upload is the file's JSON run through DataScrambler, not the protobuf form that
        // SaveToCloud sends.
        string saveJson = FileBasedPrefs.DataScrambler(
            FileBasedPrefs.GetSaveFileAsJson()
            );
        Singleton<GameDataManager>.Instance.SaveToCloudData(saveJson);
    }

    /// <summary>
    /// Converts UTF-8 bytes to base64, so "{}" becomes "e30="; Base64ToJson is the inverse and
    /// throws FormatException on input that is not valid base64.
    /// </summary>
    public static string JsonToBase64(string json) {
        byte[] data = System.Text.Encoding.UTF8.GetBytes(json);
        return Convert.ToBase64String(data);
    }
    public static string Base64ToJson(string base64) {
        return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(base64));
    }

    /// <summary>
    /// Sends the protobuf form of the save as base64; when disconnected it only shows a tip and
    /// makes no request.
    /// </summary>
    public static void SaveToCloud(bool isShowTips = false)
    {
        if (!PomeloManager.isConnected)
        {
            C_Client.show_littleNews("保存云端数据失败，请检查网络连接！");
            return;
        }
        Debug.Log("SaveToCloud");
        try
        {
            connector.entryHandler.saveCloudData(SystemInfo.deviceUniqueIdentifier,
                FileBasedPrefs.GetSaveFileAsJsonToByteString().ToBase64(),
                checkCode,
                (result) =>
                {
                    Debug.Log("SaveToCloudResult:" + result.code);
                    // Code 200 is the only success, and its tip appears only when isShowTips is
                    // set; any other code always shows the update-version tip.
                    if (result.code == 200)//成功
                    {
                        if (isShowTips)
                        {
                            C_Client.show_littleNews("成功保存到云端数据！");
                        }
                    }
                    else//用户掉线或者云端数据获得失败,避免car
                    {
                        C_Client.show_littleNews("保存云端失败，请更新至最新版本！");
                    }
                }
            );
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            C_Client.show_littleNews("保存云端数据出错！");
        }
    }

    /// <summary>
    /// Returns false at once when disconnected, and cb is then never called; true only means the
    /// request was sent, and cb runs later with (ok, json).
    /// </summary>
    public static bool GetCloudData(Action<bool, string> cb) {
        if (!PomeloManager.isConnected)
        {
            return false;
        }
        connector.entryHandler.getCloudData(SystemInfo.deviceUniqueIdentifier, checkCode, result => {
            if (result.code == 200)
            {
                    // An empty stored save counts as success with null data, so callers must read
                    // null as having no cloud save.
                    if (string.IsNullOrEmpty(result.save_data))
                    {
                        cb(true, null);
                        return;
                    }

                    string data = result.save_data;
                    // The preferred format is base64 protobuf, converted to JSON and returned
                    // without scrambling.
                    try
                    {
                        data = JsonUtility.ToJson(
                            FileBasedPrefs.ByteStringToFileBasedPrefsSaveFileModel(
                                Google.Protobuf.ByteString.FromBase64(data)
                                )
                            );
                        cb(true, data);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.ToString());

                        // If protobuf decoding fails, the value is tried as base64 JSON; if that
                        // also throws, the raw string is used as is.
                        try
                        {
                            data = Base64ToJson(data);                          
                        }
                        catch (Exception e2) {
                            Debug.LogError(e2.ToString());
                            data = result.save_data;
                        }
                        finally {
                            // finally runs after either fallback branch, so cb always gets a
                            // result, and only these fallback forms pass through DataScrambler.
                            data = FileBasedPrefs.DataScrambler(data);

                            cb(true, data);
                        }
                    }
                }
            else  //用户掉线或者云端数据获得失败,避免car
                {
                cb(false, null);
                }
        });

        return true;
    }

    /// <summary>
    /// Decodes in the same order as the callback overload, but writes the result over the local
    /// save file and reloads the game through Scene_null.
    /// </summary>
    public static void GetCloudData()
    {
        if (!PomeloManager.isConnected)
        {
            C_Client.show_littleNews("您的网络连接状况不好，请检查网络连接");
            return;
        }

        connector.entryHandler.getCloudData(SystemInfo.deviceUniqueIdentifier, checkCode,
            (result) =>
            {
                Debug.Log(result.code);
                if (result.code == 200)
                {
                    if (string.IsNullOrEmpty(result.save_data))
                    {
                        C_Client.show_littleNews("未找到云端数据！");
                    }
                    else
                    {
                        string data = result.save_data;

                        try
                        {
                            data = JsonUtility.ToJson(
                                FileBasedPrefs.ByteStringToFileBasedPrefsSaveFileModel(
                                    Google.Protobuf.ByteString.FromBase64(data) 
                                    )
                                );
                            // The file is overwritten before the scene load so that the reloaded
                            // scenes read the restored data.
                            FileBasedPrefs.OverwriteLocalSaveFile(data);
                            UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_null");
                        }
                        catch (Exception e) {
                            Debug.LogError(e.ToString());

                            try
                            {
                                data = Base64ToJson(data); 
                            }
                            catch (Exception e2)
                            {
                                Debug.LogError(e2.ToString());
                                data = result.save_data;
                            }
                            finally {
                                FileBasedPrefs.OverwriteLocalSaveFile(FileBasedPrefs.DataScrambler(data));
                                UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_null");
                            }
                        }

                    }

                }
                else//用户掉线或者云端数据获得失败,避免car
                {
                    C_Client.show_littleNews("获得云端数据异常，请更新至最新版本！");
                }
                return;
            });
    }
    /// <summary>
    /// With a save file, the file store is cleared and the emptied save is uploaded through
    /// SaveFilePrefbs; ObscuredPrefs is cleared in both cases.
    /// </summary>
    public static void DeleteAll()
    {
        if (IsSavedFilePrefs())
        {
            FileBasedPrefs.DeleteAll();
            SaveFilePrefbs(true, false);
        }


        ObscuredPrefs.DeleteAll();

    }

    public static void DeleteKey(string key)
    {
        if (IsSavedFilePrefs())
        {
            FileBasedPrefs.DeleteKey(key);
        }

        ObscuredPrefs.DeleteKey(key);
    }

    /// <summary>
    /// Each getter picks one store per call; the default goes to that store, and the other store is
    /// not consulted.
    /// </summary>
    public static float GetFloat(string key, float defaultValue = 0.0F)
    {
        return IsSavedFilePrefs() ?
            FileBasedPrefs.GetFloat(key, defaultValue) :
            ObscuredPrefs.GetFloat(key, defaultValue);
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return IsSavedFilePrefs() ?
            FileBasedPrefs.GetInt(key, defaultValue) :
            ObscuredPrefs.GetInt(key, defaultValue);
    }

    public static string GetString(string key, string defaultValue = "")
    {
        return IsSavedFilePrefs() ?
            FileBasedPrefs.GetString(key, defaultValue) :
            ObscuredPrefs.GetString(key, defaultValue);
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        return IsSavedFilePrefs() ?
            FileBasedPrefs.GetBool(key, defaultValue) :
            ObscuredPrefs.GetBool(key, defaultValue);
    }

    public static bool HasKey(string key)
    {
        return IsSavedFilePrefs() ?
            FileBasedPrefs.HasKey(key) :
            ObscuredPrefs.HasKey(key);
    }

    /// <summary>
    /// PlayerPrefs.Save runs in either mode, after the file is flushed when one exists.
    /// </summary>
    public static void Save()
    {
        if (IsSavedFilePrefs())
            FileBasedPrefs.ManualySave();

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each setter writes ObscuredPrefs every time and the file store only when it exists, so
    /// ObscuredPrefs stays current if the file later goes missing.
    /// </summary>
    public static void SetFloat(string key, float value)
    {
        if (IsSavedFilePrefs()) FileBasedPrefs.SetFloat(key, value);
        ObscuredPrefs.SetFloat(key, value);
    }

    public static void SetInt(string key, int value)
    {
        if (IsSavedFilePrefs()) FileBasedPrefs.SetInt(key, value);
        ObscuredPrefs.SetInt(key, value);
    }

    public static void SetString(string key, string value)
    {
        if (IsSavedFilePrefs()) FileBasedPrefs.SetString(key, value);
        ObscuredPrefs.SetString(key, value);
    }

    public static void SetBool(string key, bool value)
    {
        if (IsSavedFilePrefs()) FileBasedPrefs.SetBool(key, value);
        ObscuredPrefs.SetBool(key, value);
    }
}
