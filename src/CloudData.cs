/// <summary>
/// 存在服务器上的云存档
/// </summary>
[System.Serializable]
public class CloudData
{
    //云端是否已经有存档
    public bool is_save;
    public bool isCheating;
    //存档（base64）
    public string data;
    public int XYC_ChongZhiDuoShao;
    public int XingYunCao;

    /// <summary>
    /// Resets all five fields to their defaults: both flags false, both counts 0 and data null.
    /// </summary>
    public void Clear()
    {
        is_save = false;
        isCheating = false;
        data = null;
        XYC_ChongZhiDuoShao = 0;
        XingYunCao = 0;
    }
}
