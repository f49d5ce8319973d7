/*
 * Plays the menu scene from a fresh start, clicking buttons by name and checking texts, art, shown
 * objects and printed lines. Many tests change GameDatas statics, sometimes call SaveFile, then
 * Restart, which resets statics but keeps the save folder, so what reappears shows what was saved.
 * A purchase prints a "billing: Buy n" line and is answered unpaid one frame later; paid answers
 * are fed by calling the callback methods directly. InputBlocked reads the collider on the menu's
 * collision object.
 */
using System;
using UnityEngine;
using Xunit;

// The menu scene, from the start, as a player clicks through it.
public class MenuTests : Run
{
	static MenuController Menu { get { return MenuController.Instance; } }

	[Fact]
	public void StartUpShowsTheSavedProgress()
	{
		// A new save holds 1000 coins, full power and only level 0 reached: its button is green
		// and the next one red.
		Assert.Equal("1000", Text("text_money"));
		Assert.Equal("10/10", Text("text_power"));
		Assert.Equal("mapButtonGreen", Menu.levels[0].button.material.name);
		Assert.Equal("mapButtonRed", Menu.levels[1].button.material.name);
		Assert.True(Shown("Sign_Lingqu"));
		// SaveFile writes these values and Restart clears the statics, so the screen after it can
		// only show them from the save.
		GameDatas.USER_MONEY = 4321;
		GameDatas.USER_Power = 4;
		GameDatas.currentLevel = 12;
		GameDatas.Level_Star[3] = 2;
		GameDatas.libao_hasLingqu = true;
		GameDatas.SaveFile();
		Restart();
		Assert.Equal("4321", Text("text_money"));
		Assert.Equal("4/10", Text("text_power"));
		Assert.Equal("mapButtonGreen", Menu.levels[12].button.material.name);
		Assert.Equal("mapButtonRed", Menu.levels[13].button.material.name);
		// Two stars out of three give two starHuang then one star_hui.
		Assert.Equal(new[] { "starHuang", "starHuang", "star_hui" }, Array.ConvertAll(Menu.levels[3].star, s => s.material.name));
		Assert.False(Shown("Libao_Open"));
	}

	[Fact]
	public void SignInPaysEachDayOnceForSevenDays()
	{
		// The first claim pays 100 coins (1000 to 1100) and closes the window; restarting on the
		// same day does not show it again.
		Click("Sign_Lingqu");
		Assert.Equal("1100", Text("text_money"));
		Assert.False(Shown("gui_sign"));
		Restart();
		Assert.Equal("1100", Text("text_money"));
		Assert.False(Shown("gui_sign"));
		// A stored date other than today opens the window again at day 2: day 1 marked taken, day
		// 2 info shown.
		GameDatas.sign_date = "yesterday";
		GameDatas.SaveFile();
		Restart();
		Assert.True(Shown("Sign_1_active") && !Shown("Sign_1_dayInfo") && Shown("Sign_2_dayInfo"));
		Click("Sign_Lingqu");
		// Day 2 pays 200, so 1100 becomes 1300.
		Assert.Equal("1300", Text("text_money"));
		GameDatas.sign_date = "yesterday";
		// With sign_day_index at 7 all seven days are taken and the window stays shut.
		GameDatas.sign_day_index = 7;
		GameDatas.SaveFile();
		Restart();
		Assert.False(Shown("gui_sign"));
	}

	[Fact]
	public void GarageBrowsesCarsAndKeepsAnOwnedOne()
	{
		GameDatas.CAR_LOCK[1] = 1;
		Click("Cheku");
		// Cars 0 and 1 are owned and browsing wraps: left from car 0 reaches car 4. Just after a
		// press the old car still shows and input is blocked until Wait lets the turn end.
		Click("GarageLeft");
		Assert.True(Shown("car_0"));
		Assert.True(InputBlocked());
		Wait(1);
		Click("GarageLeft");
		// A locked car shows its unlock button and price and hides Wujing and Shenji.
		Assert.True(Shown("car_4") && Shown("UnlockCar") && Shown("car_price") && !Shown("Wujing") && !Shown("Shenji"));
		Click("GarageRight");
		// Passing car 0 and landing on owned car 1 makes it the car in use.
		Click("GarageRight");
		Assert.Equal(1, GameDatas.USING_CAR_INDEX);
		Click("GarageRight");
		Assert.True(Shown("car_2") && !Shown("Bisai"));
		Click("Return");
		// Return goes back to the car in use, car 1, and that choice survives Restart.
		Assert.True(Shown("car_1") && Shown("Wujing") && Shown("Bisai") && !Shown("GarageLeft") && !Shown("UnlockCar"));
		Restart();
		Assert.True(Shown("car_1"));
	}

	[Fact]
	public void UpgradeCostsCoinsOrSendsToTheCoinShop()
	{
		// An upgrade costs 200 coins here and raises the car to Lv 2 without blocking input.
		Click("Shenji");
		Assert.Equal("800", Text("text_money"));
		Assert.Equal("Lv 2", Text("text_carLevel"));
		Assert.False(InputBlocked());
		// With 150 coins the upgrade fails: the message shows for about a second with input
		// blocked, then the coin shop opens and only the first upgrade stays saved.
		GameDatas.USER_MONEY = 150;
		Click("Shenji");
		Assert.Equal("Not enough coins", Text("Info"));
		Assert.True(InputBlocked());
		Wait(1.1f);
		Assert.Equal("", Text("Info"));
		Assert.True(Shown("GUI_AddGold") && Shown("fx_jinbi") && !InputBlocked());
		Restart();
		Assert.Equal("Lv 2", Text("text_carLevel"));
	}

	[Fact]
	public void UnlockingACarIsAnsweredUnpaid()
	{
		Click("Cheku");
		Wait(1);
		Click("GarageRight");
		// Car 1 is product 7; the unpaid answer frees input and leaves the car locked.
		Click("UnlockCar");
		Assert.Equal(1, Printed("billing: Buy 7"));
		Assert.False(InputBlocked());
		Assert.Equal(0, GameDatas.CAR_LOCK[1]);
		Assert.True(Shown("UnlockCar"));
	}

	[Fact]
	public void EndlessRunNeedsPowerAndLoadsTheGame()
	{
		GameDatas.USER_Power = 0;
		Click("Wujing");
		Assert.Equal("Not enough power", Text("Info"));
		Wait(0.5f);
		Assert.Equal("GameMenu", Application.loadedLevelName);
		GameDatas.USER_Power = 1;
		Click("Wujing");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(GameDatas.GameType.EndlessTime, GameDatas.currentGameType);
		// The distance HUD is hidden in the endless run, and Restart shows the spent power was
		// saved as 0/10.
		Assert.False(Shown("UI_Distance"));
		Restart();
		Assert.Equal("0/10", Text("text_power"));
	}

	[Fact]
	public void LevelMapTurnsBothWaysAndLocksLaterMaps()
	{
		// currentLevel 10 opens maps 1 and 2 but not map 3, and the 3D camera is off while the map
		// shows.
		GameDatas.currentLevel = 10;
		Click("Bisai");
		Assert.True(Shown("Map_1") && !Shown("gui_main") && !Shown("Map_Lock") && !Menu.camera3d.camera.enabled);
		Click("Map_Next");
		Assert.True(Shown("Map_2") && !Shown("Map_1") && !Shown("Map_Lock"));
		Click("Map_Next");
		Assert.True(Shown("Map_3") && Shown("Map_Lock"));
		Click("Map_Lock");
		Assert.Equal(1, Printed("lock"));
		// Turning wraps both ways: next from map 3 gives map 1, prev from map 1 gives map 3.
		Click("Map_Next");
		Assert.True(Shown("Map_1"));
		Click("Map_Prev");
		Assert.True(Shown("Map_3"));
		Click("Map_Return");
		Assert.True(Shown("gui_main") && Shown("gui_garage") && !Shown("gui_map") && Menu.camera3d.camera.enabled);
	}

	[Fact]
	public void LevelPanelShowsTheLevel()
	{
		GameDatas.currentLevel = 1;
		GameDatas.Level_Star[0] = 3;
		GameDatas.Level_Star[1] = 1;
		Click("Bisai");
		// Level 2 has one star here: one mapStar_huang, two mapStar_hui and the first-try button.
		Click("Level_2");
		Assert.Equal("City 2", Text("Level_Name"));
		Assert.Equal("Learn to change lanes in traffic.", Text("Level_Description"));
		Assert.Equal("120", Text("Level_Jiangli_jinbi"));
		Assert.Equal("Finish in 62s", Text("Level_TargetDescription"));
		Assert.True(Shown("Level_Tiaozhan") && !Shown("Level_TiaozhanAgain"));
		Assert.Equal(new[] { "mapStar_huang", "mapStar_hui", "mapStar_hui" }, Array.ConvertAll(Menu.Level_Start_Star, s => s.material.name));
		// A level with stars shows the again button instead; closing the panel sets selectLVIndex
		// to -1.
		Click("Level_1");
		Assert.True(!Shown("Level_Tiaozhan") && Shown("Level_TiaozhanAgain"));
		Assert.Equal(new[] { "mapStar_huang", "mapStar_huang", "mapStar_huang" }, Array.ConvertAll(Menu.Level_Start_Star, s => s.material.name));
		Click("Map_Level_Close");
		Assert.False(Shown("GUI_LevelStart"));
		Assert.Equal(-1, GameDatas.selectLVIndex);
	}

	[Fact]
	public void LevelStartNeedsPowerAndLoadsAOneTimeRun()
	{
		Click("Bisai");
		Click("Level_1");
		GameDatas.USER_Power = 0;
		Click("Map_Level_Start");
		Assert.Equal("Not enough power", Text("Info"));
		GameDatas.USER_Power = 5;
		// A level start costs one power (5 to 4) and loads a OneTime run with the distance HUD
		// shown.
		Click("Map_Level_Start");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(GameDatas.GameType.OneTime, GameDatas.currentGameType);
		Assert.Equal(4, GameDatas.USER_Power);
		Assert.True(Shown("UI_Distance"));
		Click("toMainMenu");
		// After toMainMenu then chongxintiaozhan the Game scene is still loaded half a second
		// later and no further power is spent.
		Click("chongxintiaozhan");
		Wait(0.5f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(4, GameDatas.USER_Power);
	}

	[Fact]
	public void PowerCosts300CoinsUnlessFull()
	{
		// At full power AddStar takes nothing; at 3 power it takes 300 coins and fills to 10; one
		// coin short, power stays 3 and the coin shop opens.
		Click("AddStar");
		Assert.Equal("1000", Text("text_money"));
		GameDatas.USER_Power = 3;
		Click("AddStar");
		Assert.Equal("700", Text("text_money"));
		Assert.Equal("10/10", Text("text_power"));
		GameDatas.USER_Power = 3;
		GameDatas.USER_MONEY = 299;
		Click("AddStar");
		Assert.Equal(3, GameDatas.USER_Power);
		Assert.True(Shown("GUI_AddGold") && Shown("fx_jinbi"));
	}

	[Fact]
	public void CoinShopOffersThreeUnpaidPacks()
	{
		Click("AddGold");
		for (int i = 1; i <= 3; i++)
		{
			// Pack i is product i + 2, so packs 1 to 3 ask for products 3, 4 and 5; unpaid, coins
			// stay 1000.
			Click("Button_Buy_" + i);
			Assert.Equal(1, Printed("billing: Buy " + (i + 2)));
			Assert.False(InputBlocked());
		}
		Assert.Equal("1000", Text("text_money"));
		Click("Buy_Gold_Close");
		Assert.False(Shown("GUI_AddGold") || Shown("fx_jinbi"));
	}

	[Fact]
	public void TaskRewardIsClaimedOnlyWhenDone()
	{
		Click("Renwu");
		Click("Renwu_Lingqu");
		Assert.Equal("Task not finished yet", Text("Info"));
		GameDatas.renwu_num_wujing_current = GameDatas.renwu_num_wujing;
		GameDatas.renwu_num_level_current = GameDatas.renwu_num_level;
		// Claiming needs all three counters at their targets: with two done the money stays 1000,
		// with the third it pays 500, and the claim survives Restart.
		Click("Renwu_Lingqu");
		Assert.Equal("1000", Text("text_money"));
		GameDatas.renwu_num_score_current = GameDatas.renwu_num_score;
		Click("Renwu_Lingqu");
		Assert.Equal("1500", Text("text_money"));
		Assert.True(Shown("Renwu_finish") && !Shown("Renwu_Lingqu"));
		Click("Renwu_Close");
		Assert.False(Shown("GUI_Renwu"));
		Restart();
		Click("Renwu");
		Assert.True(Shown("Renwu_finish") && !Shown("Renwu_Lingqu"));
	}

	[Fact]
	public void SettingsAndAboutOpenAndClose()
	{
		Click("Setting");
		Click("Setting_About");
		Assert.True(Shown("GUI_SettingWindow") && Shown("GUI_Setting_About"));
		Click("Setting_About_Close");
		Click("Setting_Close");
		Assert.False(Shown("GUI_SettingWindow") || Shown("GUI_Setting_About"));
	}

	[Fact]
	public void TouchReleasedOffItsButtonDoesNothing()
	{
		// A screen pixel is a world unit, so the button's own position serves as the touch point.
		Input.mousePosition = GameObject.Find("Setting").transform.position;
		Input.pressed = true;
		Player.Frame();
		Assert.Equal("tex_pressed_button", Art("Setting"));
		// Releasing away from the button restores its art and opens no window.
		Input.mousePosition = new Vector3(-100, -100, 0);
		Input.released = true;
		Wait(0.2f);
		Assert.Equal("Setting", Art("Setting"));
		Assert.False(Shown("GUI_SettingWindow"));
	}

	[Fact]
	public void QuitAsksFirstByButtonOrBackKey()
	{
		Click("Quit");
		Click("Quit_Close");
		Assert.False(Shown("GUI_QuitWindow"));
		Click("Cheku");
		// In the garage the back key does not open the quit window; after Return and a second it
		// does.
		Program.Run("key escape");
		Assert.False(Shown("GUI_QuitWindow"));
		Wait(1);
		Click("Return");
		Wait(1);
		Program.Run("key escape");
		Assert.True(Shown("GUI_QuitWindow"));
		Click("Quit_Confirm");
		Assert.True(Player.quit);
	}

	[Fact]
	public void GiftPackIsAnsweredUnpaid()
	{
		// The gift pack is product 6; unpaid, the window stays open, input is freed and car 4
		// stays locked.
		Click("Libao_Open");
		Click("Libao_Lingqu");
		Assert.Equal(1, Printed("billing: Buy 6"));
		Assert.True(Shown("gui_libao"));
		Assert.False(InputBlocked());
		Assert.Equal(0, GameDatas.CAR_LOCK[4]);
		Click("Libao_Close");
		Assert.False(Shown("gui_libao"));
	}

	[Fact]
	public void MoreGamesAndLeaderboard()
	{
		Click("MoreGame");
		Assert.Equal(1, Printed("open: http://play.cn/"));
		Click("Paihang");
		Assert.Equal(1, Printed("dianji  paihang"));
	}

	[Fact]
	public void ButtonsReportTheirStatistics()
	{
		// Each click is followed by Wait(1) so transitions end first; sixteen clicks give fifteen
		// numbers, so not every button reports one.
		foreach (string button in new[] { "Cheku", "Setting", "Setting_Close", "Renwu", "Renwu_Close", "AddGold", "Buy_Gold_Close",
			"Quit", "Quit_Close", "Paihang", "Bisai", "Map_Next", "Map_Prev", "Level_1", "Map_Level_Close", "Map_Return" })
		{
			Click(button);
			Wait(1);
		}
		Assert.Equal("10 12 13 8 9 6 7 3 27 5 16 15 17 18 14", string.Join(" ", Array.ConvertAll(
			Array.FindAll(output.ToString().Split('\n'), l => l.StartsWith("analytics: statistical")), l => l.Trim().Substring(23))));
		ScendToAndroid.Instance.scendGameOver("Game", "crash", 1, 2, 3, 4);
		Assert.Equal(1, Printed("analytics: GameOver Game crash 1 2 3 4"));
	}

	[Theory]
	[InlineData("AndroidCallback")]
	[InlineData("AndroidCallbackAgain")]
	public void EachPaidProductGivesItsReward(string answer)
	{
		// SendMessage reaches the script by method name, and both callback names must give the
		// same rewards.
		GameObject java = GameObject.Find("Purchase");
		java.SendMessage(answer, "com.Jalrerix.bbracing.money0");
		java.SendMessage(answer, "com.Jalrerix.bbracing.money1");
		java.SendMessage(answer, "com.Jalrerix.bbracing.money2");
		// The three coin packs add 111000 to the first 1000.
		Assert.Equal("112000", Text("text_money"));
		GameDatas.USER_Power = 2;
		java.SendMessage(answer, "com.Jalrerix.bbracing.power");
		Assert.Equal("10/10", Text("text_power"));
		MenuController.select_car_index = 2;
		// unlockcar unlocks the car held in select_car_index and puts it in use.
		java.SendMessage(answer, "com.Jalrerix.bbracing.unlockcar");
		Assert.Equal(2, GameDatas.USING_CAR_INDEX);
		MenuController.select_car_index = 4;
		// The gift adds 1000 coins, unlocks car 4, puts it in use and hides its button; all of it
		// survives Restart.
		java.SendMessage(answer, "com.Jalrerix.bbracing.libao");
		Assert.Equal("113000", Text("text_money"));
		Assert.True(!Shown("Libao_Open") && GameDatas.CAR_LOCK[4] == 1 && GameDatas.USING_CAR_INDEX == 4);
		Restart();
		Assert.Equal("113000", Text("text_money"));
		Assert.True(Shown("car_4") && !Shown("UnlockCar"));
		Click("Wujing");
		// Click loaded another scene, so the Purchase object is looked up again.
		java = GameObject.Find("Purchase");
		java.SendMessage(answer, "com.Jalrerix.bbracing.lightning");
		Assert.Equal("3", Text("LightningNum"));
		MainController mc = GameObject.Find("GameController").GetComponent<MainController>();
		mc.sp.car_real_hp = 1;
		mc.pre_fuhuo.SetActive(true);
		java.SendMessage(answer, "com.Jalrerix.bbracing.fuhuo");
		// A paid revive fills hp to car_basic_hp and hides the revive offer.
		Assert.Equal(mc.sp.car_basic_hp, mc.sp.car_real_hp);
		Assert.False(mc.pre_fuhuo.activeSelf);
	}

	[Fact]
	public void EveryPurchaseAsksTheBillingAndAnUnpaidAnswerFreesInput()
	{
		MenuController.select_car_index = 3;
		// Products: power 1, first coin pack 3, gift 6, and unlock for car 3 is 9, where car 1
		// gave 7.
		foreach (var (type, pid) in new[] { (PurchaseAndroid.PurchaseType.Buy_Power, 1), (PurchaseAndroid.PurchaseType.Buy_Gold_1, 3),
			(PurchaseAndroid.PurchaseType.Buy_Libao1, 6), (PurchaseAndroid.PurchaseType.Buy_UnlockCar, 9) })
		{
			PurchaseAndroid.Instance.Purchase(type);
			Assert.Equal(1, Printed("billing: Buy " + pid));
			// Input stays blocked until the next frame brings the unpaid answer.
			Assert.True(InputBlocked());
			Player.Frame();
			Assert.False(InputBlocked());
		}
	}

	[Fact]
	public void PurchaseOverlaySpinsUntilTheAnswerCloses()
	{
		Purchase overlay = Scenes.PurchaseOverlay();
		// diamond2 asks for product 1, and its answer closes the overlay on the next frame.
		overlay.PurchaseItem("com.Jalrerix.bbracing.diamond2");
		Assert.Equal(1, Printed("billing: Buy 1"));
		Player.Frame();
		Assert.False(Shown("PurchaseOverlay"));
		overlay = Scenes.PurchaseOverlay();
		overlay.PurchaseItem("com.Jalrerix.bbracing.other");
		// With no answer, after a second the overlay shows a loading texture that changes within
		// 0.1 s, until an error answer closes it a frame later.
		Wait(1.1f);
		Assert.StartsWith("tex_loading_image_", overlay.renderer.material.mainTexture.name);
		string before = overlay.renderer.material.mainTexture.name;
		Wait(0.1f);
		Assert.NotEqual(before, overlay.renderer.material.mainTexture.name);
		PurchaseAndroid.Instance.AndroidCallback("BuyError");
		Player.Frame();
		Assert.False(Shown("PurchaseOverlay"));
	}

	[Fact]
	public void LanguageFileHoldsEveryString()
	{
		Assert.Equal("HP", X_ReadXml.getInstance().getString("life"));
		Assert.Equal("Not enough power", X_ReadXml.getInstance().getString("notenoughgpower1"));
		Assert.Equal("Not enough coins", X_ReadXml.getInstance().getString("notenoughmoney"));
		Assert.Null(X_ReadXml.getInstance().getString("unknown"));
	}

	[Fact]
	public void TimedMessagesEndAfterTheirTime()
	{
		GameObject info = GameObject.Find("Info");
		info.GetComponent<TextMesh>().text = "hello";
		// Show_A_Moment clears the text once show_time has passed: still there at 0.9 s, gone at
		// 1.1 s, and no coin shop opens.
		info.GetComponent<Show_A_Moment>().show_time = 1;
		Wait(0.9f);
		Assert.Equal("hello", Text("Info"));
		Wait(0.2f);
		Assert.Equal("", Text("Info"));
		Assert.False(Shown("GUI_AddGold"));
		Show_A_Moment_New blocker = MenuController.Instance.collision.GetComponent<Show_A_Moment_New>();
		MenuController.Instance.collision.GetComponent<BoxCollider>().enabled = true;
		// Before type is set to 0 the blocker keeps input blocked past its time; with type 0 it
		// frees input.
		blocker.show_time = 1;
		Wait(1.1f);
		Assert.True(InputBlocked());
		blocker.show_time = 1;
		blocker.type = 0;
		Wait(1.1f);
		Assert.False(InputBlocked());
	}

	[Fact]
	public void MenuEffects()
	{
		Click("AddGold");
		Wait(1);
		// Within one second fx_jinbi turns past -90 degrees around z.
		Assert.True(GameObject.Find("fx_jinbi").transform.eulerAngles.z < -90);
		Assert.Equal(new Color(1, 0.8f, 0, 1), GameObject.Find("text_money").renderer.material.color);
		// Either clock value is accepted, so frame timing cannot fail the check.
		Assert.Matches("^01:(09|10)$", Text("TestTime"));
		Assert.Equal(1.5f, GameObject.Find("guiCamera").camera.aspect);
		Assert.Equal(new Vector3(480, 320, 0), GameObject.Find("Info").transform.position);
		Assert.Contains("Example Studio", GUI.labels);
	}
}
