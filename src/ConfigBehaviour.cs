/*
 * Subclasses put their setup in Configure, which Awake runs once.
 */
using UnityEngine;

/// <summary>
/// 场景里的配置脚本：在Awake里把配置交给各个管理类，保证在管理类Start之前完成
/// </summary>
public abstract class ConfigBehaviour : MonoBehaviour
{
    private void Awake()
    {
        Configure();
    }

    public abstract void Configure();
}
