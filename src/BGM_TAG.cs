/// <summary>
/// 再生するBGMの識別用タグ
/// </summary>
public enum BGM_TAG
{
    /// <summary>
    /// Tags use spaced explicit values; the stage tracks run consecutively from 50.
    /// </summary>
    NONE = 0,
    TITLE = 10,
    STAGE_SELECT = 20,
    SHOP = 31,
    STAGE_1 = 50,
    STAGE_2 = 51,
    STAGE_3 = 52,
    STAGE_4 = 53,
}
