/*
 * Holds a fixed catalogue of asset path strings, grouped by kind: background music, sound effects,
 * textures, materials, physics materials and prefabs. Each kind is a nested class of string
 * constants, one slash-separated path without extension apiece. Each class also has a static array
 * that starts with a None marker and then lists that class's constants in declaration order.
 * Callers can name an asset through a constant or by its position in the array, where index 0
 * means no asset. Nothing here loads, checks or caches any asset. The classes need no setup, and
 * the only state that can change at run time is the array elements.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System;

	/// <summary>
	/// Serves only as a container. It declares no fields or methods of its own, so callers reach
	/// each path through a nested class, as in
	/// ResourceFileName.SE_Resources.Sound_SE_Bounce_bounce. It is not static, so it can be
	/// instantiated, but an instance carries no data.
	/// </summary>
	public class ResourceFileName
{	
	/// <summary>
	/// Music paths sit under Sound/BGM, in a folder per screen (Stage, StageSelect, Title), with
	/// numeric file names. BGM_List has six entries: None at index 0 and the five tracks after it,
	/// so BGM_List[3] is the Stage/815 path.
	/// </summary>
	public class BGM_Resources{
	    /// <summary>
	    /// Marks "no asset". It is the literal text None, not null or an empty string, so a
	    /// consumer has to compare against this constant to detect it. Passed on unchanged, it
	    /// would be treated as a path named None. Each nested class declares its own None with the
	    /// same text, so SE_Resources.None == BGM_Resources.None is true.
	    /// </summary>
	    public const string None = "None";
        /// <summary>
        /// Each constant name is built from its path: slashes become underscores, and characters
        /// not allowed in C# identifiers, such as spaces and hyphens, are dropped. Here
        /// Sound/BGM/Stage/1022 becomes Sound_BGM_Stage_1022. Because the rule drops characters,
        /// read the value, not the name, to find the asset.
        /// </summary>
        public const string Sound_BGM_Stage_1022 = "Sound/BGM/Stage/1022";
        public const string Sound_BGM_Stage_1097 = "Sound/BGM/Stage/1097";
        /// <summary>
        /// Positions do not follow the numbers in the file names. The 815 track is at index 3,
        /// after 1097 at index 2, so code must not infer order or neighbours from those numbers.
        /// </summary>
        public const string Sound_BGM_Stage_815 = "Sound/BGM/Stage/815";
        /// <summary>
        /// The constants are const, so the compiler copies their values into each assembly that
        /// uses them. A changed path here reaches code in another assembly only after that assembly
        /// is rebuilt. The arrays, being static readonly fields, are read at run time instead.
        /// </summary>
        public const string Sound_BGM_StageSelect_1561 = "Sound/BGM/StageSelect/1561";
        public const string Sound_BGM_Title_688 = "Sound/BGM/Title/688";
	    /// <summary>
	    /// The array is built from the constants above when the class's static fields are
	    /// initialized. readonly only stops the field from being pointed at another array. Each
	    /// element can still be overwritten at run time, and every reader of BGM_List would see the
	    /// change while the constants keep their compiled values. A new track needs both a constant
	    /// and an entry here. Inserting it anywhere but the end shifts the index of each later
	    /// entry, which matters to any code that keeps positions rather than strings.
	    /// </summary>
	    public static readonly string[] BGM_List = new string[] {None, Sound_BGM_Stage_1022, Sound_BGM_Stage_1097, Sound_BGM_Stage_815, Sound_BGM_StageSelect_1561, Sound_BGM_Title_688};
	}

	/// <summary>
	/// Sound effect paths sit under Sound/SE, in one folder per game event such as Bounce, CupIn,
	/// Shoot or Stage Clear. Some folders hold more than one clip. SE_List has 41 entries: None
	/// plus 40 clips.
	/// </summary>
	public class SE_Resources{
	    public const string None = "None";
        public const string Sound_SE_Achievement_se_maoudamashii_onepoint09 = "Sound/SE/Achievement/se_maoudamashii_onepoint09";
        /// <summary>
        /// The value keeps a space and a hyphen that the identifier drops.
        /// Sound_SE_BackSpin_OneshotImp083 stands for Sound/SE/BackSpin/Oneshot Imp08-3, so the
        /// name cannot be turned back into the path.
        /// </summary>
        public const string Sound_SE_BackSpin_OneshotImp083 = "Sound/SE/BackSpin/Oneshot Imp08-3";
        public const string Sound_SE_BackSpin_rolling2 = "Sound/SE/BackSpin/rolling2";
        public const string Sound_SE_Bounce_bounce = "Sound/SE/Bounce/bounce";
        public const string Sound_SE_Broken_4968 = "Sound/SE/Broken/4968";
        /// <summary>
        /// Broken has two clips, 4968 and Oneshot Pop22-6, so one event folder can map to several
        /// constants. Nothing in this class chooses between them; the choice rests with whoever
        /// picks the constant.
        /// </summary>
        public const string Sound_SE_Broken_OneshotPop226 = "Sound/SE/Broken/Oneshot Pop22-6";
        public const string Sound_SE_Button_woodblock01 = "Sound/SE/Button/wood-block01";
        public const string Sound_SE_CupIn_contact04 = "Sound/SE/CupIn/contact04";
        public const string Sound_SE_Enemy_button23 = "Sound/SE/Enemy/button23";
        public const string Sound_SE_Enemy_OneshotPop111 = "Sound/SE/Enemy/Oneshot Pop11-1";
        public const string Sound_SE_EnemyBalloon_balloon_bursting1 = "Sound/SE/EnemyBalloon/balloon_bursting1";
        public const string Sound_SE_Explosion_Hit011 = "Sound/SE/Explosion/Hit01-1";
        public const string Sound_SE_GimmickBounce_OneshotPop021 = "Sound/SE/GimmickBounce/Oneshot Pop02-1";
        public const string Sound_SE_GimmickStick_puyon1 = "Sound/SE/GimmickStick/puyon1";
        public const string Sound_SE_GimmickTrampoline_ta_ta_biyoyoyon02 = "Sound/SE/GimmickTrampoline/ta_ta_biyoyoyon02";
        public const string Sound_SE_HoleAppearance_button32 = "Sound/SE/HoleAppearance/button32";
        public const string Sound_SE_Lemon_button26 = "Sound/SE/Lemon/button26";
        public const string Sound_SE_LoginBonus_button25 = "Sound/SE/LoginBonus/button25";
        public const string Sound_SE_MissionComp_button31 = "Sound/SE/MissionComp/button31";
        public const string Sound_SE_POP_by_chance = "Sound/SE/POP/by_chance";
        public const string Sound_SE_POP_corkplug1 = "Sound/SE/POP/cork-plug1";
        public const string Sound_SE_POP_touch1 = "Sound/SE/POP/touch1";
        public const string Sound_SE_PowerUp_Tenkai091 = "Sound/SE/PowerUp/Tenkai09-1";
        /// <summary>
        /// Underscores already in a file name stay as they are, so only the hyphen of a3-011 is
        /// lost. The identifier cannot show which of its underscores were slashes and which were
        /// part of the file name.
        /// </summary>
        public const string Sound_SE_Precipitate_a3011_beam_11_2 = "Sound/SE/Precipitate/a3-011_beam_11_2";
        public const string Sound_SE_Rainbow_se_maoudamashii_system47 = "Sound/SE/Rainbow/se_maoudamashii_system47";
        public const string Sound_SE_Sand_laundrybasa1 = "Sound/SE/Sand/laundry-basa1";
        public const string Sound_SE_Shoot_OneshotPop201 = "Sound/SE/Shoot/Oneshot Pop20-1";
        /// <summary>
        /// The identifier drops the space in bomb1 edit, but the value keeps it. A lookup by this
        /// path has to match that exact spelling, space included.
        /// </summary>
        public const string Sound_SE_SpecialAtomicBomb_bomb1edit = "Sound/SE/SpecialAtomicBomb/bomb1 edit";
        public const string Sound_SE_SpecialHoleIn_se024b = "Sound/SE/SpecialHoleIn/se-024b";
        /// <summary>
        /// Here the folder name itself has a space, Stage Clear, so the folder part of the
        /// identifier (StageClear) differs from the real folder as well as the file part. Stage
        /// Failed two lines below works the same way.
        /// </summary>
        public const string Sound_SE_StageClear_satocfanfare05 = "Sound/SE/Stage Clear/satoc-fanfare05";
        public const string Sound_SE_StageFailed_satocjingle03 = "Sound/SE/Stage Failed/satoc-jingle03";
        public const string Sound_SE_Star_se_maoudamashii_system46 = "Sound/SE/Star/se_maoudamashii_system46";
        /// <summary>
        /// Voice is the largest folder in this class, with seven clips at SE_List indexes 33 to 39.
        /// Names such as nyu1, nyu2-2 and nyu3 differ only by short suffixes, so choose by the
        /// exact constant.
        /// </summary>
        public const string Sound_SE_Voice_machine_03_musen = "Sound/SE/Voice/machine_03_musen";
        public const string Sound_SE_Voice_nyu1 = "Sound/SE/Voice/nyu1";
        public const string Sound_SE_Voice_nyu22 = "Sound/SE/Voice/nyu2-2";
        public const string Sound_SE_Voice_nyu3 = "Sound/SE/Voice/nyu3";
        public const string Sound_SE_Voice_OneshotPop081 = "Sound/SE/Voice/Oneshot Pop08-1";
        public const string Sound_SE_Voice_pyo1 = "Sound/SE/Voice/pyo1";
        public const string Sound_SE_Voice_tickle1 = "Sound/SE/Voice/tickle1";
        public const string Sound_SE_Water_waterthrowstone2 = "Sound/SE/Water/water-throw-stone2";
	    /// <summary>
	    /// Same layout as BGM_List: None at index 0, then each constant in declaration order.
	    /// SE_List[1] is the Achievement clip and SE_List[40], the last, is the Water clip. The
	    /// readonly and index-shift rules noted for BGM_List apply here too.
	    /// </summary>
	    public static readonly string[] SE_List = new string[] {None, Sound_SE_Achievement_se_maoudamashii_onepoint09, Sound_SE_BackSpin_OneshotImp083, Sound_SE_BackSpin_rolling2, Sound_SE_Bounce_bounce, Sound_SE_Broken_4968, Sound_SE_Broken_OneshotPop226, Sound_SE_Button_woodblock01, Sound_SE_CupIn_contact04, Sound_SE_Enemy_button23, Sound_SE_Enemy_OneshotPop111, Sound_SE_EnemyBalloon_balloon_bursting1, Sound_SE_Explosion_Hit011, Sound_SE_GimmickBounce_OneshotPop021, Sound_SE_GimmickStick_puyon1, Sound_SE_GimmickTrampoline_ta_ta_biyoyoyon02, Sound_SE_HoleAppearance_button32, Sound_SE_Lemon_button26, Sound_SE_LoginBonus_button25, Sound_SE_MissionComp_button31, Sound_SE_POP_by_chance, Sound_SE_POP_corkplug1, Sound_SE_POP_touch1, Sound_SE_PowerUp_Tenkai091, Sound_SE_Precipitate_a3011_beam_11_2, Sound_SE_Rainbow_se_maoudamashii_system47, Sound_SE_Sand_laundrybasa1, Sound_SE_Shoot_OneshotPop201, Sound_SE_SpecialAtomicBomb_bomb1edit, Sound_SE_SpecialHoleIn_se024b, Sound_SE_StageClear_satocfanfare05, Sound_SE_StageFailed_satocjingle03, Sound_SE_Star_se_maoudamashii_system46, Sound_SE_Voice_machine_03_musen, Sound_SE_Voice_nyu1, Sound_SE_Voice_nyu22, Sound_SE_Voice_nyu3, Sound_SE_Voice_OneshotPop081, Sound_SE_Voice_pyo1, Sound_SE_Voice_tickle1, Sound_SE_Water_waterthrowstone2};
	}

	/// <summary>
	/// Texture paths. Most come in pairs that share a base name and folder: one ends in " mask" and
	/// the other in " with alpha". Texture_List has 46 entries: None plus 45 paths.
	/// </summary>
	public class Texture_Resources{
	    /// <summary>
	    /// None has to stay first in Texture_List so that index 0 keeps meaning no texture, as in
	    /// the other lists.
	    /// </summary>
	    public const string None = "None";
        /// <summary>
        /// In the value the suffix follows a space, so Atlas/GUI mask and Atlas/GUI with alpha are
        /// two separate paths. The identifiers fuse the suffix onto the base name as GUImask and
        /// GUIwithalpha.
        /// </summary>
        public const string Atlas_GUImask = "Atlas/GUI mask";
        public const string Atlas_GUIwithalpha = "Atlas/GUI with alpha";
        public const string Atlas_Logomask = "Atlas/Logo mask";
        public const string Atlas_Logowithalpha = "Atlas/Logo with alpha";
        public const string Atlas_Shopmask = "Atlas/Shop mask";
        public const string Atlas_Shopwithalpha = "Atlas/Shop with alpha";
        public const string Atlas_Stagemask = "Atlas/Stage mask";
        public const string Atlas_Stagewithalpha = "Atlas/Stage with alpha";
        public const string Atlas_StagePOPmask = "Atlas/StagePOP mask";
        public const string Atlas_StagePOPwithalpha = "Atlas/StagePOP with alpha";
        public const string Atlas_StageSelectmask = "Atlas/StageSelect mask";
        public const string Atlas_StageSelectwithalpha = "Atlas/StageSelect with alpha";
        public const string Atlas_Titlemask = "Atlas/Title mask";
        public const string Atlas_Titlewithalpha = "Atlas/Title with alpha";
        /// <summary>
        /// Font textures use the same mask and with alpha pairing. The _0 in price_number_font_0
        /// and uzura Main Font_0 is part of the file name and is kept. number_font1 ends in a plain
        /// 1 instead.
        /// </summary>
        public const string Fonts_number_font1mask = "Fonts/number_font1 mask";
        public const string Fonts_number_font1withalpha = "Fonts/number_font1 with alpha";
        public const string Fonts_price_number_font_0mask = "Fonts/price_number_font_0 mask";
        public const string Fonts_price_number_font_0withalpha = "Fonts/price_number_font_0 with alpha";
        public const string Fonts_uzuraMainFont_0mask = "Fonts/uzura Main Font_0 mask";
        public const string Fonts_uzuraMainFont_0withalpha = "Fonts/uzura Main Font_0 with alpha";
        /// <summary>
        /// The ground textures do not come as mask and with alpha pairs. Each surface (Grass, Ice,
        /// rock) has a base texture and a _Detail texture, six paths in all, at Texture_List
        /// indexes 21 to 26.
        /// </summary>
        public const string Texture_GroundTexture_Ground_Grass = "Texture/GroundTexture/Ground_Grass";
        public const string Texture_GroundTexture_Ground_Grass_Detail = "Texture/GroundTexture/Ground_Grass_Detail";
        public const string Texture_GroundTexture_Ground_Ice = "Texture/GroundTexture/Ground_Ice";
        public const string Texture_GroundTexture_Ground_Ice_Detail = "Texture/GroundTexture/Ground_Ice_Detail";
        /// <summary>
        /// Ground_rock has a lower-case r and Ground_Rock_Detail an upper-case R. An ordinal string
        /// comparison treats the two stems as different text, so copy the values exactly as written
        /// and do not build one path from the other.
        /// </summary>
        public const string Texture_GroundTexture_Ground_rock = "Texture/GroundTexture/Ground_rock";
        public const string Texture_GroundTexture_Ground_Rock_Detail = "Texture/GroundTexture/Ground_Rock_Detail";
        /// <summary>
        /// The tips textures sit in Texture/Tips. After this entry the file names follow tips_ plus
        /// a subject, with a mask and with alpha pair for each of nine subjects, from backspinBall
        /// to waterBall.
        /// </summary>
        public const string Texture_Tips_tipsmask = "Texture/Tips/tips mask";
        public const string Texture_Tips_tips_backspinBallmask = "Texture/Tips/tips_backspinBall mask";
        public const string Texture_Tips_tips_backspinBallwithalpha = "Texture/Tips/tips_backspinBall with alpha";
        public const string Texture_Tips_tips_bomberBallmask = "Texture/Tips/tips_bomberBall mask";
        public const string Texture_Tips_tips_bomberBallwithalpha = "Texture/Tips/tips_bomberBall with alpha";
        public const string Texture_Tips_tips_coinmask = "Texture/Tips/tips_coin mask";
        public const string Texture_Tips_tips_coinwithalpha = "Texture/Tips/tips_coin with alpha";
        public const string Texture_Tips_tips_heavyBallmask = "Texture/Tips/tips_heavyBall mask";
        public const string Texture_Tips_tips_heavyBallwithalpha = "Texture/Tips/tips_heavyBall with alpha";
        public const string Texture_Tips_tips_playmask = "Texture/Tips/tips_play mask";
        public const string Texture_Tips_tips_playwithalpha = "Texture/Tips/tips_play with alpha";
        public const string Texture_Tips_tips_precipitateBallmask = "Texture/Tips/tips_precipitateBall mask";
        public const string Texture_Tips_tips_precipitateBallwithalpha = "Texture/Tips/tips_precipitateBall with alpha";
        public const string Texture_Tips_tips_starmask = "Texture/Tips/tips_star mask";
        public const string Texture_Tips_tips_starwithalpha = "Texture/Tips/tips_star with alpha";
        public const string Texture_Tips_tips_Thanksmask = "Texture/Tips/tips_Thanks mask";
        public const string Texture_Tips_tips_Thankswithalpha = "Texture/Tips/tips_Thanks with alpha";
        public const string Texture_Tips_tips_waterBallmask = "Texture/Tips/tips_waterBall mask";
        public const string Texture_Tips_tips_waterBallwithalpha = "Texture/Tips/tips_waterBall with alpha";
	    /// <summary>
	    /// Index 0 is None, 1 to 14 the atlas pairs, 15 to 20 the font pairs, 21 to 26 the ground
	    /// textures and 27 to 45 the tips textures. In each pair the mask path comes just before
	    /// its with alpha partner. The mask index is odd in the atlas and font pairs (GUI mask at
	    /// 1) but even in the tips pairs (tips_backspinBall mask at 28), so code walking the list
	    /// must not assume one parity for every pair.
	    /// </summary>
	    public static readonly string[] Texture_List = new string[] {None, Atlas_GUImask, Atlas_GUIwithalpha, Atlas_Logomask, Atlas_Logowithalpha, Atlas_Shopmask, Atlas_Shopwithalpha, Atlas_Stagemask, Atlas_Stagewithalpha, Atlas_StagePOPmask, Atlas_StagePOPwithalpha, Atlas_StageSelectmask, Atlas_StageSelectwithalpha, Atlas_Titlemask, Atlas_Titlewithalpha, Fonts_number_font1mask, Fonts_number_font1withalpha, Fonts_price_number_font_0mask, Fonts_price_number_font_0withalpha, Fonts_uzuraMainFont_0mask, Fonts_uzuraMainFont_0withalpha, Texture_GroundTexture_Ground_Grass, Texture_GroundTexture_Ground_Grass_Detail, Texture_GroundTexture_Ground_Ice, Texture_GroundTexture_Ground_Ice_Detail, Texture_GroundTexture_Ground_rock, Texture_GroundTexture_Ground_Rock_Detail, Texture_Tips_tipsmask, Texture_Tips_tips_backspinBallmask, Texture_Tips_tips_backspinBallwithalpha, Texture_Tips_tips_bomberBallmask, Texture_Tips_tips_bomberBallwithalpha, Texture_Tips_tips_coinmask, Texture_Tips_tips_coinwithalpha, Texture_Tips_tips_heavyBallmask, Texture_Tips_tips_heavyBallwithalpha, Texture_Tips_tips_playmask, Texture_Tips_tips_playwithalpha, Texture_Tips_tips_precipitateBallmask, Texture_Tips_tips_precipitateBallwithalpha, Texture_Tips_tips_starmask, Texture_Tips_tips_starwithalpha, Texture_Tips_tips_Thanksmask, Texture_Tips_tips_Thankswithalpha, Texture_Tips_tips_waterBallmask, Texture_Tips_tips_waterBallwithalpha};
	}

	/// <summary>
	/// Material paths: one _mat per atlas and per font, plus ground and tips materials under
	/// Materials. Font names differ across the classes: number_font_mat here, number_font1 in the
	/// textures and numberFont_atlas in the prefabs. So the link between a font's texture, material
	/// and prefab cannot be derived by editing strings. Material_List has 17 entries.
	/// </summary>
	public class Material_Resources{
	    public const string None = "None";
        public const string Atlas_GUI_mat = "Atlas/GUI_mat";
        public const string Atlas_Logo_mat = "Atlas/Logo_mat";
        public const string Atlas_Shop_mat = "Atlas/Shop_mat";
        public const string Atlas_StagePOP_mat = "Atlas/StagePOP_mat";
        public const string Atlas_StageSelect_mat = "Atlas/StageSelect_mat";
        /// <summary>
        /// Here and in Prefab_Resources, Stage comes after StagePOP and StageSelect.
        /// Texture_Resources puts Stage before them, so the Stage atlas is at index 6 in this list
        /// but its mask texture is at index 7 in Texture_List. Match across those two lists by
        /// name, not by index.
        /// </summary>
        public const string Atlas_Stage_mat = "Atlas/Stage_mat";
        public const string Atlas_Title_mat = "Atlas/Title_mat";
        public const string Fonts_number_font_mat = "Fonts/number_font_mat";
        public const string Fonts_price_number_font_mat = "Fonts/price_number_font_mat";
        public const string Fonts_uzuraMainFont_mat = "Fonts/uzura Main Font_mat";
        /// <summary>
        /// Ice and rock each have a base material and an Extension material. The extension
        /// materials are separate entries at Material_List indexes 11 and 14.
        /// </summary>
        public const string Materials_GroundIceExtensionMat = "Materials/GroundIceExtensionMat";
        public const string Materials_GroundIceMat = "Materials/GroundIceMat";
        public const string Materials_GroundMat = "Materials/GroundMat";
        public const string Materials_GroundRockExtensionMat = "Materials/GroundRockExtensionMat";
        public const string Materials_GroundRockMat = "Materials/GroundRockMat";
        public const string Materials_TipsSpriteMat = "Materials/TipsSpriteMat";
	    /// <summary>
	    /// Material_List has 17 entries: None at index 0, then the 16 paths in declaration order.
	    /// For example, Material_List[16] is Materials/TipsSpriteMat.
	    /// </summary>
	    public static readonly string[] Material_List = new string[] {None, Atlas_GUI_mat, Atlas_Logo_mat, Atlas_Shop_mat, Atlas_StagePOP_mat, Atlas_StageSelect_mat, Atlas_Stage_mat, Atlas_Title_mat, Fonts_number_font_mat, Fonts_price_number_font_mat, Fonts_uzuraMainFont_mat, Materials_GroundIceExtensionMat, Materials_GroundIceMat, Materials_GroundMat, Materials_GroundRockExtensionMat, Materials_GroundRockMat, Materials_TipsSpriteMat};
	}

	/// <summary>
	/// Physics material paths sit directly in the PhysicsMaterials folder and each ends in _mat.
	/// PhysicsMaterial_List holds None and 15 paths.
	/// </summary>
	public class PhysicsMaterial_Resources{
	    public const string None = "None";
        public const string PhysicsMaterials_bound_board_mat = "PhysicsMaterials/bound_board_mat";
        public const string PhysicsMaterials_box_mat = "PhysicsMaterials/box_mat";
        public const string PhysicsMaterials_conveyor_mat = "PhysicsMaterials/conveyor_mat";
        public const string PhysicsMaterials_enemy_mat = "PhysicsMaterials/enemy_mat";
        public const string PhysicsMaterials_green_mat = "PhysicsMaterials/green_mat";
        /// <summary>
        /// Ground has two variants, ground_lessFricton_mat and ground_mat, at list indexes 6 and 7.
        /// Ice likewise has ice_box_mat and ice_mat at 8 and 9. Each is a separate asset with its
        /// own index.
        /// </summary>
        public const string PhysicsMaterials_ground_lessFricton_mat = "PhysicsMaterials/ground_lessFricton_mat";
        public const string PhysicsMaterials_ground_mat = "PhysicsMaterials/ground_mat";
        public const string PhysicsMaterials_ice_box_mat = "PhysicsMaterials/ice_box_mat";
        public const string PhysicsMaterials_ice_mat = "PhysicsMaterials/ice_mat";
        public const string PhysicsMaterials_metalBox_mat = "PhysicsMaterials/metalBox_mat";
        public const string PhysicsMaterials_player_mat = "PhysicsMaterials/player_mat";
        public const string PhysicsMaterials_rollingBar_mat = "PhysicsMaterials/rollingBar_mat";
        public const string PhysicsMaterials_sand_mat = "PhysicsMaterials/sand_mat";
        public const string PhysicsMaterials_tranpoline_mat = "PhysicsMaterials/tranpoline_mat";
        public const string PhysicsMaterials_waterDonut_mat = "PhysicsMaterials/waterDonut_mat";
	    /// <summary>
	    /// Same layout as the other lists. PhysicsMaterial_List[11] is the player_mat path and
	    /// [15], the last, is waterDonut_mat.
	    /// </summary>
	    public static readonly string[] PhysicsMaterial_List = new string[] {None, PhysicsMaterials_bound_board_mat, PhysicsMaterials_box_mat, PhysicsMaterials_conveyor_mat, PhysicsMaterials_enemy_mat, PhysicsMaterials_green_mat, PhysicsMaterials_ground_lessFricton_mat, PhysicsMaterials_ground_mat, PhysicsMaterials_ice_box_mat, PhysicsMaterials_ice_mat, PhysicsMaterials_metalBox_mat, PhysicsMaterials_player_mat, PhysicsMaterials_rollingBar_mat, PhysicsMaterials_sand_mat, PhysicsMaterials_tranpoline_mat, PhysicsMaterials_waterDonut_mat};
	}

	/// <summary>
	/// Prefab paths, the largest group: 160 paths plus None. They cover atlas and font prefabs,
	/// prefabs under Prefab/Common, and stage content under Prefab/Stage, split into Background,
	/// Enemy, Gimmick, Ground, Item, MissionDisp, Object and Tips.
	/// </summary>
	public class Prefab_Resources{
	    public const string None = "None";
        /// <summary>
        /// The atlas and font prefabs come in the same order as in Material_Resources. For k from 1
        /// to 10, Prefab_List[k] and Material_List[k] name the same atlas or font. For example,
        /// both [6] entries are Stage, though the font file names are spelled differently in the
        /// two classes.
        /// </summary>
        public const string Atlas_GUI_Atlas = "Atlas/GUI_Atlas";
        public const string Atlas_Logo_Atlas = "Atlas/Logo_Atlas";
        public const string Atlas_Shop_Atlas = "Atlas/Shop_Atlas";
        public const string Atlas_StagePOP_Atlas = "Atlas/StagePOP_Atlas";
        public const string Atlas_StageSelect_Atlas = "Atlas/StageSelect_Atlas";
        public const string Atlas_Stage_Atlas = "Atlas/Stage_Atlas";
        public const string Atlas_Title_Atlas = "Atlas/Title_Atlas";
        public const string Fonts_numberFont_atlas = "Fonts/numberFont_atlas";
        public const string Fonts_price_number_font_atlas = "Fonts/price_number_font_atlas";
        public const string Fonts_uzuraMainFont_atlas = "Fonts/uzura Main Font_atlas";
        /// <summary>
        /// The twenty-three prefabs under Prefab/Common fill Prefab_List indexes 11 to 33.
        /// </summary>
        public const string Prefab_Common_AchievementManager = "Prefab/Common/AchievementManager";
        public const string Prefab_Common_ADsManager = "Prefab/Common/ADsManager";
        public const string Prefab_Common_AnalyticsManager = "Prefab/Common/AnalyticsManager";
        public const string Prefab_Common_AudioManager = "Prefab/Common/AudioManager";
        public const string Prefab_Common_Cheat = "Prefab/Common/Cheat";
        public const string Prefab_Common_CoinManager = "Prefab/Common/CoinManager";
        public const string Prefab_Common_CommonGUI = "Prefab/Common/CommonGUI";
        public const string Prefab_Common_DebugLog = "Prefab/Common/DebugLog";
        public const string Prefab_Common_DialogMessageManager = "Prefab/Common/DialogMessageManager";
        public const string Prefab_Common_FelloManager = "Prefab/Common/FelloManager";
        public const string Prefab_Common_FSMEventConnection = "Prefab/Common/FSMEventConnection";
        public const string Prefab_Common_GameStateManager = "Prefab/Common/GameStateManager";
        public const string Prefab_Common_HeartManager = "Prefab/Common/HeartManager";
        public const string Prefab_Common_ItemManager = "Prefab/Common/ItemManager";
        public const string Prefab_Common_LevelManager = "Prefab/Common/LevelManager";
        public const string Prefab_Common_LoginBonusManager = "Prefab/Common/LoginBonusManager";
        public const string Prefab_Common_NativeDialogs = "Prefab/Common/NativeDialogs";
        public const string Prefab_Common_RankingManager = "Prefab/Common/RankingManager";
        public const string Prefab_Common_RewardManager = "Prefab/Common/RewardManager";
        public const string Prefab_Common_SaveManager = "Prefab/Common/SaveManager";
        public const string Prefab_Common_ShoppingManager = "Prefab/Common/ShoppingManager";
        public const string Prefab_Common_SNSManager = "Prefab/Common/SNSManager";
        public const string Prefab_Common_TipsManager = "Prefab/Common/TipsManager";
        /// <summary>
        /// The hyphen between the two numbers is dropped, so Background1-1 and Background1-2 become
        /// Background11 and Background12. A later path Background11 in the same folder would
        /// produce the same identifier. The duplicate member name would stop the class compiling,
        /// so such a path needs a name chosen by hand.
        /// </summary>
        public const string Prefab_Stage_Background_Background11 = "Prefab/Stage/Background/Background1-1";
        public const string Prefab_Stage_Background_Background12 = "Prefab/Stage/Background/Background1-2";
        public const string Prefab_Stage_Background_Background21 = "Prefab/Stage/Background/Background2-1";
        public const string Prefab_Stage_Background_Background22 = "Prefab/Stage/Background/Background2-2";
        public const string Prefab_Stage_Background_Background31 = "Prefab/Stage/Background/Background3-1";
        public const string Prefab_Stage_Background_Background32 = "Prefab/Stage/Background/Background3-2";
        /// <summary>
        /// EreaOverChecker sits in the Background folder with the Background and Sky prefabs. That
        /// folder's run covers Prefab_List indexes 34 to 43, with EreaOverChecker at 40.
        /// </summary>
        public const string Prefab_Stage_Background_EreaOverChecker = "Prefab/Stage/Background/EreaOverChecker";
        public const string Prefab_Stage_Background_Sky11 = "Prefab/Stage/Background/Sky1-1";
        public const string Prefab_Stage_Background_Sky21 = "Prefab/Stage/Background/Sky2-1";
        public const string Prefab_Stage_Background_Sky31 = "Prefab/Stage/Background/Sky3-1";
        /// <summary>
        /// The two enemy prefabs are at Prefab_List indexes 44 and 45.
        /// </summary>
        public const string Prefab_Stage_Enemy_Enemy_Fly = "Prefab/Stage/Enemy/Enemy_Fly";
        public const string Prefab_Stage_Enemy_Enemy_Normal = "Prefab/Stage/Enemy/Enemy_Normal";
        public const string Prefab_Stage_Gimmick_BoundBall = "Prefab/Stage/Gimmick/BoundBall";
        public const string Prefab_Stage_Gimmick_BoundBoard = "Prefab/Stage/Gimmick/BoundBoard";
        /// <summary>
        /// Several gimmicks have separate part prefabs: ConveyorParts and ConveyorEdgeParts,
        /// MagnetParts and MagnetParts2, and WindParts. Each part is its own path and list entry.
        /// The Gimmick folder spans indexes 46 to 59.
        /// </summary>
        public const string Prefab_Stage_Gimmick_Conveyor = "Prefab/Stage/Gimmick/Conveyor";
        public const string Prefab_Stage_Gimmick_ConveyorEdgeParts = "Prefab/Stage/Gimmick/ConveyorEdgeParts";
        public const string Prefab_Stage_Gimmick_ConveyorParts = "Prefab/Stage/Gimmick/ConveyorParts";
        public const string Prefab_Stage_Gimmick_Magnet = "Prefab/Stage/Gimmick/Magnet";
        public const string Prefab_Stage_Gimmick_MagnetParts = "Prefab/Stage/Gimmick/MagnetParts";
        public const string Prefab_Stage_Gimmick_MagnetParts2 = "Prefab/Stage/Gimmick/MagnetParts2";
        public const string Prefab_Stage_Gimmick_RollingBar = "Prefab/Stage/Gimmick/RollingBar";
        public const string Prefab_Stage_Gimmick_StickyBall = "Prefab/Stage/Gimmick/StickyBall";
        public const string Prefab_Stage_Gimmick_StickyBoard = "Prefab/Stage/Gimmick/StickyBoard";
        public const string Prefab_Stage_Gimmick_Trampoline = "Prefab/Stage/Gimmick/Trampoline";
        public const string Prefab_Stage_Gimmick_Wind = "Prefab/Stage/Gimmick/Wind";
        public const string Prefab_Stage_Gimmick_WindParts = "Prefab/Stage/Gimmick/WindParts";
        /// <summary>
        /// Ground01 to Ground51 are zero-padded to two digits and fill Prefab_List[60] to [110]. So
        /// GroundNN sits at Prefab_List[59 + n]; Ground01 is at 60 and Ground51 at 110. A Ground52
        /// placed right after Ground51, both here and in the list, keeps that formula. Placing it
        /// anywhere else breaks it.
        /// </summary>
        public const string Prefab_Stage_Ground_Ground01 = "Prefab/Stage/Ground/Ground01";
        public const string Prefab_Stage_Ground_Ground02 = "Prefab/Stage/Ground/Ground02";
        public const string Prefab_Stage_Ground_Ground03 = "Prefab/Stage/Ground/Ground03";
        public const string Prefab_Stage_Ground_Ground04 = "Prefab/Stage/Ground/Ground04";
        public const string Prefab_Stage_Ground_Ground05 = "Prefab/Stage/Ground/Ground05";
        public const string Prefab_Stage_Ground_Ground06 = "Prefab/Stage/Ground/Ground06";
        public const string Prefab_Stage_Ground_Ground07 = "Prefab/Stage/Ground/Ground07";
        public const string Prefab_Stage_Ground_Ground08 = "Prefab/Stage/Ground/Ground08";
        public const string Prefab_Stage_Ground_Ground09 = "Prefab/Stage/Ground/Ground09";
        public const string Prefab_Stage_Ground_Ground10 = "Prefab/Stage/Ground/Ground10";
        public const string Prefab_Stage_Ground_Ground11 = "Prefab/Stage/Ground/Ground11";
        public const string Prefab_Stage_Ground_Ground12 = "Prefab/Stage/Ground/Ground12";
        public const string Prefab_Stage_Ground_Ground13 = "Prefab/Stage/Ground/Ground13";
        public const string Prefab_Stage_Ground_Ground14 = "Prefab/Stage/Ground/Ground14";
        public const string Prefab_Stage_Ground_Ground15 = "Prefab/Stage/Ground/Ground15";
        public const string Prefab_Stage_Ground_Ground16 = "Prefab/Stage/Ground/Ground16";
        public const string Prefab_Stage_Ground_Ground17 = "Prefab/Stage/Ground/Ground17";
        public const string Prefab_Stage_Ground_Ground18 = "Prefab/Stage/Ground/Ground18";
        public const string Prefab_Stage_Ground_Ground19 = "Prefab/Stage/Ground/Ground19";
        public const string Prefab_Stage_Ground_Ground20 = "Prefab/Stage/Ground/Ground20";
        public const string Prefab_Stage_Ground_Ground21 = "Prefab/Stage/Ground/Ground21";
        public const string Prefab_Stage_Ground_Ground22 = "Prefab/Stage/Ground/Ground22";
        public const string Prefab_Stage_Ground_Ground23 = "Prefab/Stage/Ground/Ground23";
        public const string Prefab_Stage_Ground_Ground24 = "Prefab/Stage/Ground/Ground24";
        public const string Prefab_Stage_Ground_Ground25 = "Prefab/Stage/Ground/Ground25";
        public const string Prefab_Stage_Ground_Ground26 = "Prefab/Stage/Ground/Ground26";
        public const string Prefab_Stage_Ground_Ground27 = "Prefab/Stage/Ground/Ground27";
        public const string Prefab_Stage_Ground_Ground28 = "Prefab/Stage/Ground/Ground28";
        public const string Prefab_Stage_Ground_Ground29 = "Prefab/Stage/Ground/Ground29";
        public const string Prefab_Stage_Ground_Ground30 = "Prefab/Stage/Ground/Ground30";
        public const string Prefab_Stage_Ground_Ground31 = "Prefab/Stage/Ground/Ground31";
        public const string Prefab_Stage_Ground_Ground32 = "Prefab/Stage/Ground/Ground32";
        public const string Prefab_Stage_Ground_Ground33 = "Prefab/Stage/Ground/Ground33";
        public const string Prefab_Stage_Ground_Ground34 = "Prefab/Stage/Ground/Ground34";
        public const string Prefab_Stage_Ground_Ground35 = "Prefab/Stage/Ground/Ground35";
        public const string Prefab_Stage_Ground_Ground36 = "Prefab/Stage/Ground/Ground36";
        public const string Prefab_Stage_Ground_Ground37 = "Prefab/Stage/Ground/Ground37";
        public const string Prefab_Stage_Ground_Ground38 = "Prefab/Stage/Ground/Ground38";
        public const string Prefab_Stage_Ground_Ground39 = "Prefab/Stage/Ground/Ground39";
        public const string Prefab_Stage_Ground_Ground40 = "Prefab/Stage/Ground/Ground40";
        public const string Prefab_Stage_Ground_Ground41 = "Prefab/Stage/Ground/Ground41";
        public const string Prefab_Stage_Ground_Ground42 = "Prefab/Stage/Ground/Ground42";
        public const string Prefab_Stage_Ground_Ground43 = "Prefab/Stage/Ground/Ground43";
        public const string Prefab_Stage_Ground_Ground44 = "Prefab/Stage/Ground/Ground44";
        public const string Prefab_Stage_Ground_Ground45 = "Prefab/Stage/Ground/Ground45";
        public const string Prefab_Stage_Ground_Ground46 = "Prefab/Stage/Ground/Ground46";
        public const string Prefab_Stage_Ground_Ground47 = "Prefab/Stage/Ground/Ground47";
        public const string Prefab_Stage_Ground_Ground48 = "Prefab/Stage/Ground/Ground48";
        public const string Prefab_Stage_Ground_Ground49 = "Prefab/Stage/Ground/Ground49";
        public const string Prefab_Stage_Ground_Ground50 = "Prefab/Stage/Ground/Ground50";
        public const string Prefab_Stage_Ground_Ground51 = "Prefab/Stage/Ground/Ground51";
        /// <summary>
        /// Hole, OBTree, Sand, Tea and Water share the Ground folder but are not numbered. They
        /// follow the numbered run at indexes 111 to 115.
        /// </summary>
        public const string Prefab_Stage_Ground_Hole = "Prefab/Stage/Ground/Hole";
        public const string Prefab_Stage_Ground_OBTree = "Prefab/Stage/Ground/OBTree";
        public const string Prefab_Stage_Ground_Sand = "Prefab/Stage/Ground/Sand";
        public const string Prefab_Stage_Ground_Tea = "Prefab/Stage/Ground/Tea";
        public const string Prefab_Stage_Ground_Water = "Prefab/Stage/Ground/Water";
        /// <summary>
        /// Lemon is at index 116 and Star at 126. Rainbow1 to Rainbow9 have no zero padding and
        /// fill 117 to 125, so Rainbow n is at Prefab_List[116 + n].
        /// </summary>
        public const string Prefab_Stage_Item_Lemon = "Prefab/Stage/Item/Lemon";
        public const string Prefab_Stage_Item_Rainbow1 = "Prefab/Stage/Item/Rainbow1";
        public const string Prefab_Stage_Item_Rainbow2 = "Prefab/Stage/Item/Rainbow2";
        public const string Prefab_Stage_Item_Rainbow3 = "Prefab/Stage/Item/Rainbow3";
        public const string Prefab_Stage_Item_Rainbow4 = "Prefab/Stage/Item/Rainbow4";
        public const string Prefab_Stage_Item_Rainbow5 = "Prefab/Stage/Item/Rainbow5";
        public const string Prefab_Stage_Item_Rainbow6 = "Prefab/Stage/Item/Rainbow6";
        public const string Prefab_Stage_Item_Rainbow7 = "Prefab/Stage/Item/Rainbow7";
        public const string Prefab_Stage_Item_Rainbow8 = "Prefab/Stage/Item/Rainbow8";
        public const string Prefab_Stage_Item_Rainbow9 = "Prefab/Stage/Item/Rainbow9";
        public const string Prefab_Stage_Item_Star = "Prefab/Stage/Item/Star";
        /// <summary>
        /// The mission display prefabs are split by a Main_ or Sub_ prefix: five Main entries at
        /// indexes 127 to 131 and nine Sub entries at 132 to 140. Enemy, GetStar and Score appear
        /// in both groups as separate prefabs.
        /// </summary>
        public const string Prefab_Stage_MissionDisp_Main_Enemy = "Prefab/Stage/MissionDisp/Main_Enemy";
        public const string Prefab_Stage_MissionDisp_Main_GetStar = "Prefab/Stage/MissionDisp/Main_GetStar";
        public const string Prefab_Stage_MissionDisp_Main_HoleIn = "Prefab/Stage/MissionDisp/Main_HoleIn";
        public const string Prefab_Stage_MissionDisp_Main_Rainbow = "Prefab/Stage/MissionDisp/Main_Rainbow";
        public const string Prefab_Stage_MissionDisp_Main_Score = "Prefab/Stage/MissionDisp/Main_Score";
        public const string Prefab_Stage_MissionDisp_Sub_Enemy = "Prefab/Stage/MissionDisp/Sub_Enemy";
        public const string Prefab_Stage_MissionDisp_Sub_GetStar = "Prefab/Stage/MissionDisp/Sub_GetStar";
        public const string Prefab_Stage_MissionDisp_Sub_NoBreakBox = "Prefab/Stage/MissionDisp/Sub_NoBreakBox";
        public const string Prefab_Stage_MissionDisp_Sub_NoOB = "Prefab/Stage/MissionDisp/Sub_NoOB";
        public const string Prefab_Stage_MissionDisp_Sub_NoSand = "Prefab/Stage/MissionDisp/Sub_NoSand";
        public const string Prefab_Stage_MissionDisp_Sub_NoWater = "Prefab/Stage/MissionDisp/Sub_NoWater";
        public const string Prefab_Stage_MissionDisp_Sub_Score = "Prefab/Stage/MissionDisp/Sub_Score";
        public const string Prefab_Stage_MissionDisp_Sub_Stroke = "Prefab/Stage/MissionDisp/Sub_Stroke";
        public const string Prefab_Stage_MissionDisp_Sub_TimeLimit = "Prefab/Stage/MissionDisp/Sub_TimeLimit";
        /// <summary>
        /// Board, Box, IceBoard, IceBox, MetalBoard and MetalBox each come in _b and _s forms,
        /// listed _b first. Together with GroundExtension and GroundIceExtension that makes 14
        /// paths at indexes 141 to 154.
        /// </summary>
        public const string Prefab_Stage_Object_Board_b = "Prefab/Stage/Object/Board_b";
        public const string Prefab_Stage_Object_Board_s = "Prefab/Stage/Object/Board_s";
        public const string Prefab_Stage_Object_Box_b = "Prefab/Stage/Object/Box_b";
        public const string Prefab_Stage_Object_Box_s = "Prefab/Stage/Object/Box_s";
        public const string Prefab_Stage_Object_GroundExtension = "Prefab/Stage/Object/GroundExtension";
        public const string Prefab_Stage_Object_GroundIceExtension = "Prefab/Stage/Object/GroundIceExtension";
        public const string Prefab_Stage_Object_IceBoard_b = "Prefab/Stage/Object/IceBoard_b";
        public const string Prefab_Stage_Object_IceBoard_s = "Prefab/Stage/Object/IceBoard_s";
        public const string Prefab_Stage_Object_IceBox_b = "Prefab/Stage/Object/IceBox_b";
        public const string Prefab_Stage_Object_IceBox_s = "Prefab/Stage/Object/IceBox_s";
        public const string Prefab_Stage_Object_MetalBoard_b = "Prefab/Stage/Object/MetalBoard_b";
        public const string Prefab_Stage_Object_MetalBoard_s = "Prefab/Stage/Object/MetalBoard_s";
        public const string Prefab_Stage_Object_MetalBox_b = "Prefab/Stage/Object/MetalBox_b";
        public const string Prefab_Stage_Object_MetalBox_s = "Prefab/Stage/Object/MetalBox_s";
        /// <summary>
        /// The tips prefab file names have a space after ShowTips, which the identifiers drop.
        /// These six are the last entries, Prefab_List[155] to [160].
        /// </summary>
        public const string Prefab_Stage_Tips_ShowTipsBackSpin = "Prefab/Stage/Tips/ShowTips BackSpin";
        public const string Prefab_Stage_Tips_ShowTipsBomber = "Prefab/Stage/Tips/ShowTips Bomber";
        public const string Prefab_Stage_Tips_ShowTipsHeavy = "Prefab/Stage/Tips/ShowTips Heavy";
        public const string Prefab_Stage_Tips_ShowTipsHowToPlay = "Prefab/Stage/Tips/ShowTips HowToPlay";
        public const string Prefab_Stage_Tips_ShowTipsPrecipitate = "Prefab/Stage/Tips/ShowTips Precipitate";
        public const string Prefab_Stage_Tips_ShowTipsWater = "Prefab/Stage/Tips/ShowTips Water";
	    /// <summary>
	    /// Prefab_List has 161 entries, with None at 0. With this many entries a missing or
	    /// misplaced element is easy to overlook. After an edit, check that the array length is one
	    /// more than the number of path constants, and that each constant's index equals its
	    /// declaration position, counting None as 0.
	    /// </summary>
	    public static readonly string[] Prefab_List = new string[] {None, Atlas_GUI_Atlas, Atlas_Logo_Atlas, Atlas_Shop_Atlas, Atlas_StagePOP_Atlas, Atlas_StageSelect_Atlas, Atlas_Stage_Atlas, Atlas_Title_Atlas, Fonts_numberFont_atlas, Fonts_price_number_font_atlas, Fonts_uzuraMainFont_atlas, Prefab_Common_AchievementManager, Prefab_Common_ADsManager, Prefab_Common_AnalyticsManager, Prefab_Common_AudioManager, Prefab_Common_Cheat, Prefab_Common_CoinManager, Prefab_Common_CommonGUI, Prefab_Common_DebugLog, Prefab_Common_DialogMessageManager, Prefab_Common_FelloManager, Prefab_Common_FSMEventConnection, Prefab_Common_GameStateManager, Prefab_Common_HeartManager, Prefab_Common_ItemManager, Prefab_Common_LevelManager, Prefab_Common_LoginBonusManager, Prefab_Common_NativeDialogs, Prefab_Common_RankingManager, Prefab_Common_RewardManager, Prefab_Common_SaveManager, Prefab_Common_ShoppingManager, Prefab_Common_SNSManager, Prefab_Common_TipsManager, Prefab_Stage_Background_Background11, Prefab_Stage_Background_Background12, Prefab_Stage_Background_Background21, Prefab_Stage_Background_Background22, Prefab_Stage_Background_Background31, Prefab_Stage_Background_Background32, Prefab_Stage_Background_EreaOverChecker, Prefab_Stage_Background_Sky11, Prefab_Stage_Background_Sky21, Prefab_Stage_Background_Sky31, Prefab_Stage_Enemy_Enemy_Fly, Prefab_Stage_Enemy_Enemy_Normal, Prefab_Stage_Gimmick_BoundBall, Prefab_Stage_Gimmick_BoundBoard, Prefab_Stage_Gimmick_Conveyor, Prefab_Stage_Gimmick_ConveyorEdgeParts, Prefab_Stage_Gimmick_ConveyorParts, Prefab_Stage_Gimmick_Magnet, Prefab_Stage_Gimmick_MagnetParts, Prefab_Stage_Gimmick_MagnetParts2, Prefab_Stage_Gimmick_RollingBar, Prefab_Stage_Gimmick_StickyBall, Prefab_Stage_Gimmick_StickyBoard, Prefab_Stage_Gimmick_Trampoline, Prefab_Stage_Gimmick_Wind, Prefab_Stage_Gimmick_WindParts, Prefab_Stage_Ground_Ground01, Prefab_Stage_Ground_Ground02, Prefab_Stage_Ground_Ground03, Prefab_Stage_Ground_Ground04, Prefab_Stage_Ground_Ground05, Prefab_Stage_Ground_Ground06, Prefab_Stage_Ground_Ground07, Prefab_Stage_Ground_Ground08, Prefab_Stage_Ground_Ground09, Prefab_Stage_Ground_Ground10, Prefab_Stage_Ground_Ground11, Prefab_Stage_Ground_Ground12, Prefab_Stage_Ground_Ground13, Prefab_Stage_Ground_Ground14, Prefab_Stage_Ground_Ground15, Prefab_Stage_Ground_Ground16, Prefab_Stage_Ground_Ground17, Prefab_Stage_Ground_Ground18, Prefab_Stage_Ground_Ground19, Prefab_Stage_Ground_Ground20, Prefab_Stage_Ground_Ground21, Prefab_Stage_Ground_Ground22, Prefab_Stage_Ground_Ground23, Prefab_Stage_Ground_Ground24, Prefab_Stage_Ground_Ground25, Prefab_Stage_Ground_Ground26, Prefab_Stage_Ground_Ground27, Prefab_Stage_Ground_Ground28, Prefab_Stage_Ground_Ground29, Prefab_Stage_Ground_Ground30, Prefab_Stage_Ground_Ground31, Prefab_Stage_Ground_Ground32, Prefab_Stage_Ground_Ground33, Prefab_Stage_Ground_Ground34, Prefab_Stage_Ground_Ground35, Prefab_Stage_Ground_Ground36, Prefab_Stage_Ground_Ground37, Prefab_Stage_Ground_Ground38, Prefab_Stage_Ground_Ground39, Prefab_Stage_Ground_Ground40, Prefab_Stage_Ground_Ground41, Prefab_Stage_Ground_Ground42, Prefab_Stage_Ground_Ground43, Prefab_Stage_Ground_Ground44, Prefab_Stage_Ground_Ground45, Prefab_Stage_Ground_Ground46, Prefab_Stage_Ground_Ground47, Prefab_Stage_Ground_Ground48, Prefab_Stage_Ground_Ground49, Prefab_Stage_Ground_Ground50, Prefab_Stage_Ground_Ground51, Prefab_Stage_Ground_Hole, Prefab_Stage_Ground_OBTree, Prefab_Stage_Ground_Sand, Prefab_Stage_Ground_Tea, Prefab_Stage_Ground_Water, Prefab_Stage_Item_Lemon, Prefab_Stage_Item_Rainbow1, Prefab_Stage_Item_Rainbow2, Prefab_Stage_Item_Rainbow3, Prefab_Stage_Item_Rainbow4, Prefab_Stage_Item_Rainbow5, Prefab_Stage_Item_Rainbow6, Prefab_Stage_Item_Rainbow7, Prefab_Stage_Item_Rainbow8, Prefab_Stage_Item_Rainbow9, Prefab_Stage_Item_Star, Prefab_Stage_MissionDisp_Main_Enemy, Prefab_Stage_MissionDisp_Main_GetStar, Prefab_Stage_MissionDisp_Main_HoleIn, Prefab_Stage_MissionDisp_Main_Rainbow, Prefab_Stage_MissionDisp_Main_Score, Prefab_Stage_MissionDisp_Sub_Enemy, Prefab_Stage_MissionDisp_Sub_GetStar, Prefab_Stage_MissionDisp_Sub_NoBreakBox, Prefab_Stage_MissionDisp_Sub_NoOB, Prefab_Stage_MissionDisp_Sub_NoSand, Prefab_Stage_MissionDisp_Sub_NoWater, Prefab_Stage_MissionDisp_Sub_Score, Prefab_Stage_MissionDisp_Sub_Stroke, Prefab_Stage_MissionDisp_Sub_TimeLimit, Prefab_Stage_Object_Board_b, Prefab_Stage_Object_Board_s, Prefab_Stage_Object_Box_b, Prefab_Stage_Object_Box_s, Prefab_Stage_Object_GroundExtension, Prefab_Stage_Object_GroundIceExtension, Prefab_Stage_Object_IceBoard_b, Prefab_Stage_Object_IceBoard_s, Prefab_Stage_Object_IceBox_b, Prefab_Stage_Object_IceBox_s, Prefab_Stage_Object_MetalBoard_b, Prefab_Stage_Object_MetalBoard_s, Prefab_Stage_Object_MetalBox_b, Prefab_Stage_Object_MetalBox_s, Prefab_Stage_Tips_ShowTipsBackSpin, Prefab_Stage_Tips_ShowTipsBomber, Prefab_Stage_Tips_ShowTipsHeavy, Prefab_Stage_Tips_ShowTipsHowToPlay, Prefab_Stage_Tips_ShowTipsPrecipitate, Prefab_Stage_Tips_ShowTipsWater};
	}
}
