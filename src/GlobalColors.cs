using UnityEngine;

/// <summary>
/// The interface's named colours. The values are art, so these are placeholders: a different grey
/// for each name, so that no two read alike.
/// </summary>
public static class GlobalColors
{
	/// <summary>
	/// The popup's sprites are compared to these three in the tests. A sprite given the wrong name
	/// fails only while the values differ, which is why every value here is distinct.
	/// </summary>
	public static readonly Color32 HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR = new Color32(40, 40, 40, 255);
	public static readonly Color32 HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_CONTAINER_COLOR_LIGHT = new Color32(45, 45, 45, 255);
	public static readonly Color32 HOVERBOARD_CUSTOMIZATION_POPUP_BOARD_THEME_FOOTER_COLOR = new Color32(50, 50, 50, 255);
	/// <summary>
	/// The theme colours come in FILL and ICON pairs, one pair for each board theme and power. The
	/// grey rises by 5 per name, from 40 to 250, so every pair is distinct. Only one step up to 255
	/// remains, so more names would have to break the pattern or repeat a value.
	/// </summary>
	public static readonly Color32 HOVERBOARD_THEME_FREESTYLER_DOUBLE_JUMP_FILL = new Color32(55, 55, 55, 255);
	public static readonly Color32 HOVERBOARD_THEME_FREESTYLER_DOUBLE_JUMP_ICON = new Color32(60, 60, 60, 255);
	public static readonly Color32 HOVERBOARD_THEME_FREESTYLER_SUPER_JUMP_FILL = new Color32(65, 65, 65, 255);
	public static readonly Color32 HOVERBOARD_THEME_FREESTYLER_SUPER_JUMP_ICON = new Color32(70, 70, 70, 255);
	public static readonly Color32 HOVERBOARD_THEME_GREAT_WHITE_GLIDER_FILL = new Color32(75, 75, 75, 255);
	public static readonly Color32 HOVERBOARD_THEME_GREAT_WHITE_GLIDER_ICON = new Color32(80, 80, 80, 255);
	public static readonly Color32 HOVERBOARD_THEME_GREAT_WHITE_SPEEDUP_FILL = new Color32(85, 85, 85, 255);
	public static readonly Color32 HOVERBOARD_THEME_GREAT_WHITE_SPEEDUP_ICON = new Color32(90, 90, 90, 255);
	public static readonly Color32 HOVERBOARD_THEME_HERO_SUPER_JUMP_FILL = new Color32(95, 95, 95, 255);
	public static readonly Color32 HOVERBOARD_THEME_HERO_SUPER_JUMP_ICON = new Color32(100, 100, 100, 255);
	public static readonly Color32 HOVERBOARD_THEME_HERO_TELEPORT_FILL = new Color32(105, 105, 105, 255);
	public static readonly Color32 HOVERBOARD_THEME_HERO_TELEPORT_ICON = new Color32(110, 110, 110, 255);
	public static readonly Color32 HOVERBOARD_THEME_LUMBERJACK_DOUBLE_JUMP_FILL = new Color32(115, 115, 115, 255);
	public static readonly Color32 HOVERBOARD_THEME_LUMBERJACK_DOUBLE_JUMP_ICON = new Color32(120, 120, 120, 255);
	public static readonly Color32 HOVERBOARD_THEME_LUMBERJACK_LOWRIDER_FILL = new Color32(125, 125, 125, 255);
	public static readonly Color32 HOVERBOARD_THEME_LUMBERJACK_LOWRIDER_ICON = new Color32(130, 130, 130, 255);
	public static readonly Color32 HOVERBOARD_THEME_MIAMI_PINK_TRAIL_FILL = new Color32(135, 135, 135, 255);
	public static readonly Color32 HOVERBOARD_THEME_MIAMI_PINK_TRAIL_ICON = new Color32(140, 140, 140, 255);
	public static readonly Color32 HOVERBOARD_THEME_MIAMI_SMOOTHDRIFT_FILL = new Color32(145, 145, 145, 255);
	public static readonly Color32 HOVERBOARD_THEME_MIAMI_SMOOTHDRIFT_ICON = new Color32(150, 150, 150, 255);
	public static readonly Color32 HOVERBOARD_THEME_MONSTER_JUMPER_FILL = new Color32(155, 155, 155, 255);
	public static readonly Color32 HOVERBOARD_THEME_MONSTER_JUMPER_ICON = new Color32(160, 160, 160, 255);
	public static readonly Color32 HOVERBOARD_THEME_MONSTER_SPEEDUP_FILL = new Color32(165, 165, 165, 255);
	public static readonly Color32 HOVERBOARD_THEME_MONSTER_SPEEDUP_ICON = new Color32(170, 170, 170, 255);
	public static readonly Color32 HOVERBOARD_THEME_ROME_SPEEDUP_FILL = new Color32(175, 175, 175, 255);
	public static readonly Color32 HOVERBOARD_THEME_ROME_SPEEDUP_ICON = new Color32(180, 180, 180, 255);
	public static readonly Color32 HOVERBOARD_THEME_ROME_ZAPSIDEWAYS_FILL = new Color32(185, 185, 185, 255);
	public static readonly Color32 HOVERBOARD_THEME_ROME_ZAPSIDEWAYS_ICON = new Color32(190, 190, 190, 255);
	public static readonly Color32 HOVERBOARD_THEME_SKULLFIRE_DOUBLE_JUMP_FILL = new Color32(195, 195, 195, 255);
	public static readonly Color32 HOVERBOARD_THEME_SKULLFIRE_DOUBLE_JUMP_ICON = new Color32(200, 200, 200, 255);
	public static readonly Color32 HOVERBOARD_THEME_SKULLFIRE_SPEEDUP_FILL = new Color32(205, 205, 205, 255);
	public static readonly Color32 HOVERBOARD_THEME_SKULLFIRE_SPEEDUP_ICON = new Color32(210, 210, 210, 255);
	public static readonly Color32 HOVERBOARD_THEME_STARBOARD_DOUBLE_JUMP_FILL = new Color32(215, 215, 215, 255);
	public static readonly Color32 HOVERBOARD_THEME_STARBOARD_DOUBLE_JUMP_ICON = new Color32(220, 220, 220, 255);
	public static readonly Color32 HOVERBOARD_THEME_STARBOARD_TRAIL_FILL = new Color32(225, 225, 225, 255);
	public static readonly Color32 HOVERBOARD_THEME_STARBOARD_TRAIL_ICON = new Color32(230, 230, 230, 255);
	public static readonly Color32 HOVERBOARD_THEME_SURF_BOARD_GLIDER_FILL = new Color32(235, 235, 235, 255);
	public static readonly Color32 HOVERBOARD_THEME_SURF_BOARD_GLIDER_ICON = new Color32(240, 240, 240, 255);
	public static readonly Color32 HOVERBOARD_THEME_SURF_BOARD_LOWRIDER_FILL = new Color32(245, 245, 245, 255);
	public static readonly Color32 HOVERBOARD_THEME_SURF_BOARD_LOWRIDER_ICON = new Color32(250, 250, 250, 255);
}
