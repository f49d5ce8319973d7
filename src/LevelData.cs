/// <summary>
/// The 30 levels, 3 maps of 10, indexed from 0: name, description, coin reward, target time in
/// seconds and the distance to drive.
/// </summary>
public static class LevelData
{
	/// <summary>
	/// Indexed 0 to 29; the Level_Button built for a level gets an LV_Index one more than its index
	/// here.
	/// </summary>
	public static string[] Level_Name = {
		"City 1", "City 2", "City 3", "City 4", "City 5", "City 6", "City 7", "City 8", "City 9", "City 10",
		"Desert 1", "Desert 2", "Desert 3", "Desert 4", "Desert 5", "Desert 6", "Desert 7", "Desert 8", "Desert 9", "Desert 10",
		"Snow 1", "Snow 2", "Snow 3", "Snow 4", "Snow 5", "Snow 6", "Snow 7", "Snow 8", "Snow 9", "Snow 10"
	};
	/// <summary>
	/// One line per level, in the same order as Level_Name.
	/// </summary>
	public static string[] Level_Description = {
		"Warm up on the open road.",
		"Learn to change lanes in traffic.",
		"Keep your car in one piece.",
		"A longer run before dark.",
		"Busy streets at rush hour.",
		"Narrow lanes, fast cars.",
		"Hold on past the bridge.",
		"The road gets longer.",
		"Almost the whole way across.",
		"The last run on this map.",
		"Hot sand and long straights.",
		"Dunes on both sides.",
		"Watch the heat on the engine.",
		"A road through the canyon.",
		"Sandstorm ahead.",
		"Dry riverbed dash.",
		"Past the old oasis.",
		"Longest stretch of sand.",
		"The desert does not end.",
		"Out of the desert at last.",
		"Cold start on icy roads.",
		"Snow on every lane.",
		"Slippery mountain pass.",
		"Drive through the blizzard.",
		"Frozen lake road.",
		"Up the white peaks.",
		"Night falls on the snow.",
		"The longest icy road.",
		"Beyond the glacier.",
		"The final race of all."
	};
	/// <summary>
	/// Coins grow by 20 a level: 100 + 20 * index, so index 10 gives 300 and index 29 gives 680.
	/// </summary>
	public static int[] Level_Jiangli_Jinbi = {
		100, 120, 140, 160, 180, 200, 220, 240, 260, 280,
		300, 320, 340, 360, 380, 400, 420, 440, 460, 480,
		500, 520, 540, 560, 580, 600, 620, 640, 660, 680
	};
	/// <summary>
	/// 50 + 12.5 * index with the half dropped: index 1 gives 62, index 2 gives 75 and index 29
	/// gives 412.
	/// </summary>
	public static int[] Level_FinishedTime = {
		50, 62, 75, 87, 100, 112, 125, 137, 150, 162,
		175, 187, 200, 212, 225, 237, 250, 262, 275, 287,
		300, 312, 325, 337, 350, 362, 375, 387, 400, 412
	};
	/// <summary>
	/// 800 + 200 * index, from 800 on the first level to 6600 on the thirtieth.
	/// </summary>
	public static float[] Level_Distance = {
		800, 1000, 1200, 1400, 1600, 1800, 2000, 2200, 2400, 2600,
		2800, 3000, 3200, 3400, 3600, 3800, 4000, 4200, 4400, 4600,
		4800, 5000, 5200, 5400, 5600, 5800, 6000, 6200, 6400, 6600
	};
}
