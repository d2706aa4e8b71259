/// <summary>
/// レイヤー名定数
/// </summary>
public class LayerName
{
    /// <summary>
    /// Each value is a Unity layer index from 0 to 31; the LayerMask bit for one is 1 &lt;&lt;
    /// value, e.g. HoleLayer 16 gives 65536.
    /// </summary>
    public const int Default             = 0;
    public const int TransparentFX       = 1;
    public const int IgnoreRaycast       = 2;
    public const int Water               = 4;//水
    public const int PlayerLayer         = 8;
    public const int GroundLayer         = 9;
    public const int BackGroundLayer     = 10;
    public const int EnemyLayer          = 11;
    public const int ItemLayer           = 12;
    public const int BlockLayer          = 13;
    public const int GUILayer            = 14;
    public const int UnvisibleLayer      = 15;
    public const int HoleLayer           = 16;
    public const int CheckHoleLayer      = 17;
    public const int IgnoreLayer         = 18;
    public const int TitileBallLayer     = 19;


    /// <summary>
    /// Names follow the constants above in ascending order with no gaps, so an entry's position
    /// equals its layer number only for the first three; layerS[3] is "Water", whose layer is 4.
    /// </summary>
    public static readonly string[] layerS = { "Default", "TransparentFX", "Ignore Raycast", "Water", 
        "PlayerLayer", "GroundLayer", "BackGroundLayer", "EnemyLayer", "ItemLayer", "BlockLayer", 
        "GUILayer", "UnvisibleLayer", "HoleLayer", "CheckHoleLayer","IgnoreLayer","TitileBallLayer" 
    };

}
