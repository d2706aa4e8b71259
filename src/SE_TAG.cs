/// <summary>
/// 再生するSEの識別用タグ
/// </summary>
public enum SE_TAG
{
    /// <summary>
    /// Tags are grouped by hundreds: buttons below 100, items 100s, stage result 300s, blocks 400s,
    /// clear effects 600s, shop 700s, ball sounds 1100s and 1200s.
    /// </summary>
    NONE = 0,
    
    /// ボタン（ドーン）
    BUTTON_PUSHDOWN = 1,

    /// キャンセル
    BUTTON_CANCEL = 2,

    /// ボタン（ポン）
    BUTTON_PUSHUP = 3,

    /// レモン取得
    GET_ITEM_LEMON = 100,
    
    /// スター取得
    GET_ITEM_STAR = 101,

    /// スター オーラ出現
    SPECIAL_AURA = 102,

    /// 特殊アトミックボム起動
    SPECIAL_ATOMICBOMB = 103,

    /// エイミングphase
    SPECIAL_HOLEIN = 104,

    /// レインボー
    THOROUGH_RAINBOW = 200,

    /// ゲーム失敗（ブツッ）
    STAGE_FAILED = 300,

    /// ゲームクリア
    STAGE_CLEAR = 301,

    /// （ブロック）爆発したときの音
    BREAK_BOX_B = 400,

    /// （ブロック）削れたときの音
    BREAK_BOX_S = 401,

    /// （板）爆発したときの音
    BREAK_BOARD_B = 402,

    /// （板）削れたときの音
    BREAK_BOARD_S = 403,

    /// ミッション達成
    MISSION_TARGET_COMPLETE = 500,

    /// ホールの出現音
    HOLE_APPEARANCE = 501,

    /// ホールイン音
    HOLE_IN = 502,

    /// ボーナス加算音
    BONUS_GET = 503,

    /// クリアスター
    CLEAR_STAR = 600,

    /// ハイスコアテロップ
    CLEAR_HIGHSCORE = 601,

    /// クリアがやがやサウンド
    CLEAR_POP_SCORE = 602,

    /// 3連続キラキラサウンドFX
    CLEAR_TRIPLE = 603,

    /// ショップでアイテム購入
    BUY_ITEM = 700,

    /// ショップでコイン購入
    BUY_COIN = 710,

    /// ステージを進めた時
    STAGE_UPDATE = 800,

    /// 木にボールが当たった時
    BALLIN_OB_TREE = 900,

    /// 穴に当たった時
    BALLIN_SAND = 910,

    /// 水に当たったとき
    BALLIN_WATER = 920,

    /// 敵にある程度ダメージを受けたとき（その時panda_aperu）
    ENEMY_DAMAGE = 1000,

    /// 敵に大ダメージを受けたとき（その時panda_damage）
    ENEMY_DIE = 1001,
    
    /// 敵の風船がはじけたとき
    ENEMY_BALLOON = 1002,

    /// 消失
    BALL_VANISH = 1100,

    /// ボールの跳ね返り（共通）
    BALL_BOUND = 1101,

    /// バックスピンボールがポクポクするサウンド
    BALL_BACKSPIN_ROLLING = 1110,

    /// バックスピンボールが着弾した時の音
    BALL_BACKSPIN = 1111,

    /// 沈殿ボールが着弾した時の音
    BALL_PRECIPITATE = 1120,

    /// 爆弾ボールが着弾した時の音
    BALL_BOMBER = 1130,

    /// ノーマルボールを押した時
    BALL_NORMAL_TOUCH = 1200, 

    /// ノーマルボールを放した時
    BALL_NORMAL_SHOOT = 1201,

    /// バックボールを押した時
    BALL_BACKSPIN_TOUCH = 1210,

    /// バックスピンボールを放し時
    BALL_BACKSPIN_SHOOT = 1211,

    /// 沈殿ボールを押した時
    BALL_RECIPITATE_TOUCH = 1220,

    /// 沈殿ボールを放した時
    BALL_RECIPITATE_SHOOT = 1221,

    /// 水ボールを押した時
    BALL_WATER_TOUCH = 1230,

    /// 水ボールを放した時
    BALL_WATER_SHOOT = 1231,

    /// 重いボールを押した時
    BALL_HEAVY_TOUCH = 1240,

    /// 重いボールを放した時
    BALL_HEAVY_SHOOT = 1241,

    /// バクボールを押した時
    BALL_BOMBER_TOUCH = 1250,

    /// バクボールを放した時
    BALL_BOMBER_SHOOT = 1251,

    /// トランポリンギミック
    GIMMICK_TRAMPOLINE = 1300,

    /// バウンドギミック
    GIMMICK_BOUNCE = 1310,

    /// スティックギミック
    GIMMICK_STICK = 1320,

    /// ログインボーナス
    LOGIN_BONUS = 1400,
}
