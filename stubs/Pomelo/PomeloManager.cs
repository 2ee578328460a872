// Stand-in for the old Pomelo game-server link (PomeloManager and the generated Proto.connector.entryHandler
// requests), which no registry serves and whose server cannot be had. The "server" lives in this process:
// it keeps one cloud save per (device id, check code) while the program runs. Answers come back on the
// frame loop's next frame, as a network answer would, with code 200.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PomeloManager
{
    /// <summary>The in-process link is always up; a test may set false to see the offline paths.</summary>
    public static bool isConnected = true;

    internal static readonly Dictionary<(string device, string checkCode), string> saves = new Dictionary<(string, string), string>();
}

#pragma warning disable CS8981 // the lower-case names are the ones the callers use
namespace Proto
{
    public static class connector
    {
        public static class entryHandler
        {
            public class saveCloudDataResult { public int code; }
            public class getCloudDataResult { public int code; public string save_data; }

            /// <summary>Stores save_data for this device and check code and answers code 200.</summary>
            public static void saveCloudData(string device_id, string save_data, string check_code, Action<saveCloudDataResult> cb)
            {
                if (!PomeloManager.isConnected) return; // a request on a dropped link gets no answer
                lock (PomeloManager.saves) PomeloManager.saves[(device_id, check_code)] = save_data;
                EngineLoop.Post(() => cb?.Invoke(new saveCloudDataResult { code = 200 }));
            }

            /// <summary>Answers code 200 with the save stored for this device and check code, "" when none.</summary>
            public static void getCloudData(string device_id, string check_code, Action<getCloudDataResult> cb)
            {
                if (!PomeloManager.isConnected) return;
                string data;
                lock (PomeloManager.saves) PomeloManager.saves.TryGetValue((device_id, check_code), out data);
                EngineLoop.Post(() => cb?.Invoke(new getCloudDataResult { code = 200, save_data = data ?? "" }));
            }

        }
    }
}
