/*
 * Keeps one device's game progress in a remote JSON store, keyed by
 * SystemInfo.deviceUniqueIdentifier. On Start it waits briefly and fetches the device's top-level
 * record. If a record exists, it pulls each field from its own sub-path and replays it into C_Date
 * and the game panels. Once that fetch succeeds, a loop writes every field back every five
 * seconds, each as a separate override-to-PUT request. Per-soldier lists are saved with a
 * placeholder at index 0, so the loaders read soldier n from index n + 1, and the save methods
 * rebuild the matching C_Date lists as a side effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using LitJson;
using System;

public class C_SaveAndLoad : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(timeToLoad());
    }
    /// <summary>
    /// The 0.01-second wait moves loading out of Start onto a later frame before the top-level
    /// fetch begins.
    /// </summary>
    IEnumerator timeToLoad()
    {
        yield return new WaitForSeconds(0.01f);
        StartCoroutine(toLoad());
    }
    /// <summary>
    /// This loop restarts itself: each pass waits five seconds, fires all saves without waiting for
    /// them, then starts a new copy of itself. Slow requests from one pass can therefore still be
    /// in flight when the next pass begins.
    /// </summary>
    IEnumerator timeToSave()
    {
        yield return new WaitForSeconds(5f);
        toSave();
        StartCoroutine(timeToSave());
    }
    /// <summary>
    /// Each field is an independent coroutine and none is awaited, so the requests finish in any
    /// order and one failing does not stop the others.
    /// </summary>
    private void toSave()
    {
        StartCoroutine(toSave_Gold());
        StartCoroutine(toSave_HP());
        StartCoroutine(toSave_whichHaveGuYong());
        StartCoroutine(toSave_howATKLv());
        StartCoroutine(toSave_howAttCDLv());
        StartCoroutine(toSave_howATK());
        StartCoroutine(toSave_howAttCD());
    }
    IEnumerator toSave_Gold()
    {
        // WWW sends a POST when given a body, and the X-HTTP-Method-Override header asks the
        // server to treat it as a PUT that replaces the value at this path. Gold goes out as plain
        // ToString text, which toLoad_Gold reads back with long.TryParse.
        string url = "https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "Gold.json";
        string _text = C_Date.Instance.Gold.ToString();
        byte[] body = System.Text.Encoding.UTF8.GetBytes(_text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url, body, headers);
        yield return www;
    }
    IEnumerator toSave_HP()
    {
        string url = "https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "HP.json";
        string _text = C_Date.Instance.HP.ToString();
        Debug.Log(_text);
        byte[] body = System.Text.Encoding.UTF8.GetBytes(_text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url, body, headers);
        yield return www;
        if (www.isDone == true)
        {
            // Only a successful reply is logged. Failures are dropped silently, and the next
            // five-second pass sends the current value again.
            if (www.error == null)
            {
                Debug.Log("hp " + www.text);
            }
        }
    }
    IEnumerator toSave_whichHaveGuYong()
    {
        // The json_whichHaveGuYong field keeps the last text sent for this list.
        json_whichHaveGuYong = LitJson.JsonMapper.ToJson(C_Date.Instance.whichHaveGuYong);
        string url = "https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "whichHaveGuYong.json";
        string _text = json_whichHaveGuYong;
        byte[] body = System.Text.Encoding.UTF8.GetBytes(_text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url, body, headers);
        yield return www;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("whichHaveGuYong " + www.text);
            }
        }
    }
    IEnumerator toSave_howATKLv()
    {
        // The shared C_Date list is rebuilt from the soldiers on every save: slot 0 holds -1 as a
        // placeholder, then slot i + 1 holds soldier i's AddATK_LV. With three soldiers at levels
        // 1, 4 and 2, the body is [-1,1,4,2].
        C_Date.Instance.howATKLv.Clear();
        C_Date.Instance.howATKLv.Add(-1);
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            C_Date.Instance.howATKLv.Add(C_Date.Instance.Soldiers[i].AddATK_LV);
        }
        json_howATKLv = LitJson.JsonMapper.ToJson(C_Date.Instance.howATKLv);
        string url = "https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howATKLv.json";
        string _text = json_howATKLv;
        byte[] body = System.Text.Encoding.UTF8.GetBytes(_text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url, body, headers);
        yield return www;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("howATKLv " + www.text);
            }
        }
    }
    IEnumerator toSave_howAttCDLv()
    {
        // Same layout as howATKLv, built from costAttCD_LV: placeholder -1 in slot 0, then soldier
        // i in slot i + 1.
        C_Date.Instance.howAttCDLv.Clear();
        C_Date.Instance.howAttCDLv.Add(-1);
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            C_Date.Instance.howAttCDLv.Add(C_Date.Instance.Soldiers[i].costAttCD_LV);
        }
        json_howAttCDLv = LitJson.JsonMapper.ToJson(C_Date.Instance.howAttCDLv);
        string url = "https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howAttCDLv.json";
        string _text = json_howAttCDLv;
        byte[] body = System.Text.Encoding.UTF8.GetBytes(_text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url, body, headers);
        yield return www;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("howAttCDLv " + www.text);
            }
        }
    }
    IEnumerator toSave_howATK()
    {
        // The placeholder here is 0, followed by each soldier's ATK in Soldiers order.
        C_Date.Instance.howATK.Clear();
        C_Date.Instance.howATK.Add(0);
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            C_Date.Instance.howATK.Add(C_Date.Instance.Soldiers[i].ATK);
        }
        json_howATK = LitJson.JsonMapper.ToJson(C_Date.Instance.howATK);
        string url = "https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howATK.json";
        string _text = json_howATK;
        byte[] body = System.Text.Encoding.UTF8.GetBytes(_text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url, body, headers);
        yield return www;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("howATK " + www.text);
            }
        }
    }
    IEnumerator toSave_howAttCD()
    {
        // The placeholder is 999, and each AttCD is stored as a double to match the List<double>
        // that toLoad_howAttCD deserializes into.
        C_Date.Instance.howAttCD.Clear();
        C_Date.Instance.howAttCD.Add(999);
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            C_Date.Instance.howAttCD.Add((double)C_Date.Instance.Soldiers[i].AttCD);
        }
        json_howAttCD = LitJson.JsonMapper.ToJson(C_Date.Instance.howAttCD);
        string url = "https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howAttCD.json";
        string _text = json_howAttCD;
        byte[] body = System.Text.Encoding.UTF8.GetBytes(_text);
        Dictionary<string, string> headers = new Dictionary<string, string>();
        headers.Add("X-HTTP-Method-Override", "PUT");
        WWW www = new WWW(url, body, headers);
        yield return www;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("howAttCD " + www.text);
            }
        }
    }
    /// <summary>
    /// The top-level record is fetched only to decide whether any save exists; the actual field
    /// values come from the per-field loaders.
    /// </summary>
    IEnumerator toLoad()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + ".json");
        yield return www;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                if (www != null)
                {
                // A body that is the literal text null means nothing is stored for this device. In
                // that case every field keeps its current value and only the save loop is started.
                if (www.text == "null")
                {
                    Debug.Log("NoSaveDate");
                }
                else
                {
                    Debug.Log("load " + www.text);
                    // Gold and HP load concurrently. The hire list is awaited before the level and
                    // cooldown loaders start, so the Soldiers count those loaders check is read
                    // after the hires have been replayed.
                    StartCoroutine(toLoad_Gold());
                    StartCoroutine(toLoad_HP());
                    yield return StartCoroutine(toLoad_whichHaveGuYong());
                    StartCoroutine(toLoad_howATKLv());
                    StartCoroutine(toLoad_howAttCDLv());
                    StartCoroutine(toLoad_howATK());
                    StartCoroutine(toLoad_howAttCD());
                }
                // Saving starts only after a successful top-level fetch, whether or not a record
                // existed. If that request errors, this coroutine ends without ever starting the
                // save loop.
                StartCoroutine(timeToSave());
                }
            }
        }
    }
    /// <summary>
    /// Gold is applied only when the reply parses as a long, so an error or empty body leaves it
    /// unchanged; the log line runs either way.
    /// </summary>
    IEnumerator toLoad_Gold()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "Gold.json");
        yield return www;
        long gold;
        if (long.TryParse(www.text, out gold))
        {
            C_Date.Instance.Gold = gold;
            C_Client.show_Gold();
        }
        Debug.Log("toLoad_Gold");
    }
    /// <summary>
    /// Same pattern as toLoad_Gold, applied to HP and its display.
    /// </summary>
    IEnumerator toLoad_HP()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "HP.json");
        yield return www;
        long hp;
        if (long.TryParse(www.text, out hp))
        {
            C_Date.Instance.HP = hp;
            C_Client.show_HP();
        }
        Debug.Log("toLoad_HP");
    }
    // 用于托管json数据的全局变量
    string json_whichHaveGuYong;
    string json_howATKLv;
    string json_howAttCDLv;
    string json_howATK;
    string json_howAttCD;
    /// <summary>
    /// These are load-side buffers; each loader overwrites its string and list with the latest
    /// reply and parse result.
    /// </summary>
    List<int> list_whichHaveGuYong_load = new List<int>();
    string json_whichHaveGuYong_load;
    IEnumerator toLoad_whichHaveGuYong()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "whichHaveGuYong.json");
        yield return www;
        // A request error ends the coroutine before anything is parsed or applied.
        if (www.error != null)
        {
            yield break;
        }
        json_whichHaveGuYong_load = www.text;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("load whichHaveGuYong: " + www.text);
                Debug.Log(json_whichHaveGuYong_load);
            }
        }
        // The null and Count > 1 check below skips a null result and any list with no entry past
        // slot 0.
        list_whichHaveGuYong_load = JsonMapper.ToObject<List<int>>(json_whichHaveGuYong_load);
        if (list_whichHaveGuYong_load != null && list_whichHaveGuYong_load.Count > 1)
        {
            // The loop starts at index 1, skipping slot 0. Each id in 0..28 is passed to
            // C_pan_GuYong.toGuYong in list order, and ids outside that range are ignored.
            for (int will = 1; will < list_whichHaveGuYong_load.Count; will++)
            {
                if (list_whichHaveGuYong_load[will] >= 0 && list_whichHaveGuYong_load[will] <= 28)
                {
                    C_pan_GuYong.toGuYong(list_whichHaveGuYong_load[will]);
                }
            }
        }
    }
    string json_howATKLv_load;
    List<int> list_howATKLv_load = new List<int>();
    IEnumerator toLoad_howATKLv()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howATKLv.json");
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        json_howATKLv_load = www.text;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("load howATKLv: " + www.text);
            }
        }
        // A null parse result ends the load with no upgrades applied.
        list_howATKLv_load = JsonMapper.ToObject<List<int>>(json_howATKLv_load);
        if (list_howATKLv_load == null)
        {
            yield break;
        }
        Debug.Log("list[0]:" + list_howATKLv_load.Count);
        // Slot 1 is the first soldier's level, and upgrades are replayed one call at a time, level
        // − 1 calls in all. A stored 4 gives three to_upATK(0) calls; a stored 1 or less gives
        // none.
        if (list_howATKLv_load.Count > 1 && C_Date.Instance.Soldiers.Count > 0)
        {
            for (int will = 1; will < list_howATKLv_load[1]; will++)
            {
                C_pan_Soldier.to_upATK(0);
            }
        }

        // Slots 2 onward map to soldier will − 1, and the loop stops at whichever runs out first,
        // the list or C_Date.Instance.Soldiers. For example, [-1,3,1,5] with three soldiers gives
        // soldier 0 two upgrades, soldier 1 none and soldier 2 four.
        if (list_howATKLv_load.Count > 2)
        {
            for (int will = 2; will < list_howATKLv_load.Count && will - 1 < C_Date.Instance.Soldiers.Count; will++)
            {
                if (list_howATKLv_load[will] > 1)
                {
                    for (int i = 1; i < list_howATKLv_load[will]; i++)
                    {
                        C_pan_Soldier.to_upATK(will-1);
                    }
                }
            }
        }
    }
    string json_howAttCDLv_load;
    List<int> list_howAttCDLv_load = new List<int>();
    IEnumerator toLoad_howAttCDLv()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howAttCDLv.json");
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        json_howAttCDLv_load = www.text;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("load howAttCDLv: " + www.text);
            }
        }
        list_howAttCDLv_load = JsonMapper.ToObject<List<int>>(json_howAttCDLv_load);
        if (list_howAttCDLv_load == null)
        {
            yield break;
        }

        // Cooldown levels are replayed exactly like attack levels, calling to_upAttCD level − 1
        // times for each soldier.
        if (list_howAttCDLv_load.Count > 1 && C_Date.Instance.Soldiers.Count > 0)
        {
            for (int will = 1; will < list_howAttCDLv_load[1]; will++)
            {
                C_pan_Soldier.to_upAttCD(0);
            }
        }

        if (list_howAttCDLv_load.Count > 2)
        {
            // The same bounds apply as for attack levels: slot will belongs to soldier will − 1,
            // capped by both the list length and the soldier count.
            for (int will = 2; will < list_howAttCDLv_load.Count && will - 1 < C_Date.Instance.Soldiers.Count; will++)
            {
                if (list_howAttCDLv_load[will] > 1)
                {
                    for (int i = 1; i < list_howAttCDLv_load[will]; i++)
                    {
                        C_pan_Soldier.to_upAttCD(will-1);
                    }
                }
            }
        }
    }
    string json_howATK_load;
    List<long> list_howATK_load = new List<long>();
    IEnumerator toLoad_howATK()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howATK.json");
        yield return www;
        json_howATK_load = www.text;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log(json_howATK_load);
            }
        }
    }
    string json_howAttCD_load;
    List<double> list_howAttCD_load = new List<double>();
    IEnumerator toLoad_howAttCD()
    {
        var www = new WWW("https://save-backend.example/IDs/" + "ID:" + SystemInfo.deviceUniqueIdentifier.ToString() + "/" + "howAttCD.json");
        yield return www;
        if (www.error != null)
        {
            yield break;
        }
        json_howAttCD_load = www.text;
        if (www.isDone == true)
        {
            if (www.error == null)
            {
                Debug.Log("load howAttCD: " + www.text);
            }
        }
        list_howAttCD_load = JsonMapper.ToObject<List<double>>(json_howAttCD_load);
        if (list_howAttCD_load == null)
        {
            yield break;
        }
        // Only slot 1 is applied, setting the first soldier's AttCD directly instead of replaying
        // upgrades; the 999 placeholder in slot 0 is skipped.
        if (list_howAttCD_load.Count > 1 && C_Date.Instance.Soldiers.Count > 0)
        {
            C_Date.Instance.Soldiers[0].AttCD = (double)list_howAttCD_load[1];
        }
        Debug.Log("list_howAttCD_load.Count" + list_howAttCD_load.Count);
    }
}
