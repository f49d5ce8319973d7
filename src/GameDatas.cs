/*
 * Static state shared by both scenes, part of it kept between runs. The names in saved pick the
 * fields that persist. SaveFile reads each of them by reflection and writes one name=value line
 * per field. LoadFile parses those lines back into the same fields with the invariant culture, and
 * it does so at most once per process. MenuController.Start loads the save, and the methods that
 * spend money or power save at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// What every scene reads and writes. The saved part is the player's progress: SaveFile writes it
/// as a plain text file in Application.persistentDataPath, and LoadFile reads it back the first
/// time the menu starts. The rest holds for one run only.
/// </summary>
public static class GameDatas
{
	public enum GameType { OneTime, EndlessTime, Training }

	//存档：新玩家的初始值
	public static int USER_MONEY = 1000;
	public static int USER_Power = 10;
	public static int[] CAR_LOCK = { 1, 0, 0, 0, 0 };	//1是已拥有
	public static int USING_CAR_INDEX = 0;
	public static int[] CAR_LEVEL = { 1, 1, 1, 1, 1 };
	public static int currentLevel = 0;	//已通过的关卡数
	public static int[] Level_Star = new int[30];
	public static float[] CAR_MOVED_DISTANCE = new float[5];
	public static int renwu_num_wujing_current = 0;
	public static int renwu_num_level_current = 0;
	public static int renwu_num_score_current = 0;
	public static bool renwu_hasGetJinbi = false;
	public static int sign_day_index = 0;
	public static string sign_date = "";
	public static bool libao_hasLingqu = false;
	public static int lightning_num = 0;
	/// <summary>
	/// Each entry must be the exact name of a public static field, since both methods find the
	/// fields by reflection; the order here is the line order in the file.
	/// </summary>
	private static string[] saved = { "USER_MONEY", "USER_Power", "CAR_LOCK", "USING_CAR_INDEX", "CAR_LEVEL",
		"currentLevel", "Level_Star", "CAR_MOVED_DISTANCE", "renwu_num_wujing_current", "renwu_num_level_current",
		"renwu_num_score_current", "renwu_hasGetJinbi", "sign_day_index", "sign_date", "libao_hasLingqu", "lightning_num" };
	/// <summary>
	/// Makes LoadFile run once per process, so a return to the menu does not read the file back
	/// over values changed since.
	/// </summary>
	private static bool loaded = false;

	//不存档
	public static int Max_User_Power = 10;
	public static int selectLVIndex = -1;
	public static int currentMapIndex = 0;
	public static GameType currentGameType = GameType.OneTime;
	public static GameObject loading;
	public static bool isLoading = false;
	public static AsyncOperation async;
	public static string[] levelName = { "GameMenu", "Game" };
	public static bool needToMap = false;
	public static bool canFuhuo = false;
	public static string strW = new string('|', 100);
	public static string info1 = "Task not finished yet";
	public static int[] sign_money = { 100, 200, 300, 400, 500, 600, 1000 };
	public static int renwu_num_wujing = 5;
	public static int renwu_num_level = 3;
	public static int renwu_num_score = 10000;
	public static int renwu_getJinbi = 500;

	private static string SavePath()
	{
		return Path.Combine(Application.persistentDataPath, "save.txt");
	}

	//存档：每行一个 名字=值，数组用逗号分开
	public static void SaveFile()
	{
		List<string> lines = new List<string>();
		foreach (string name in saved)
		{
			object value = typeof(GameDatas).GetField(name).GetValue(null);
			List<string> parts = new List<string>();
			// Arrays give their elements and a single value is wrapped as one, so CAR_LOCK is
			// written as CAR_LOCK=1,0,0,0,0, a bool as True or False, and a float with a dot
			// whatever the culture.
			foreach (object item in value as Array ?? new[] { value })
			{
				parts.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
			}
			lines.Add(name + "=" + string.Join(",", parts));
		}
		// WriteAllLines needs the folder to exist, and the call does nothing when it already does.
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(SavePath(), lines);
	}

	//读档：没有存档时保留新玩家的值
	public static void LoadFile()
	{
		if (loaded)
		{
			return;
		}
		loaded = true;
		if (!File.Exists(SavePath()))
		{
			return;
		}
		foreach (string line in File.ReadAllLines(SavePath()))
		{
			// Only the first = splits the line, so a value that holds = stays whole.
			string[] pair = line.Split(new[] { '=' }, 2);
			System.Reflection.FieldInfo field = typeof(GameDatas).GetField(pair[0]);
			if (field.FieldType.IsArray)
			{
				string[] parts = pair[1].Split(',');
				// A new array sized by the file replaces the old one; 30 parts for Level_Star give
				// an int[30].
				Array array = Array.CreateInstance(field.FieldType.GetElementType(), parts.Length);
				for (int i = 0; i < parts.Length; i++)
				{
					array.SetValue(Convert.ChangeType(parts[i], field.FieldType.GetElementType(), CultureInfo.InvariantCulture), i);
				}
				field.SetValue(null, array);
			}
			else
			{
				// The same parsing as for array elements; True comes back as a bool and 12.5 as a
				// float.
				field.SetValue(null, Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
			}
		}
	}
}
