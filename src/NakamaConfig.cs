/*
 * Creates the Nakama client from debugServerConfig only when isUseDebugServer is on and the build
 * is a Unity development build. Every other case uses mainServerConfig.
 */
using UnityEngine;

public class NakamaConfig : ConfigBehaviour
{
    public bool isUseDebugServer;
    public NakamaConfigData mainServerConfig;
    public NakamaConfigData debugServerConfig;

    public override void Configure()
    {
        if (isUseDebugServer && GameUtil.IsUnityDevelopmentBuild())
        {
            Singleton<NakamaManager>.Instance.newClient(debugServerConfig);
        }
        else
        {
            Singleton<NakamaManager>.Instance.newClient(mainServerConfig);
        }
    }
}
