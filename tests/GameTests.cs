/*
 * Drives the play scene the way a player reaches it, starting with menu clicks such as Wujing or a
 * level start, then checks lanes, the HUD, game over, billing answers and effects. It leans on the
 * Run base: Click fails when the button is not shown, Wait advances game time, and Restart resets
 * statics but keeps the save folder, so anything read after it came from the save.
 */
using UnityEngine;
using Xunit;

// The play scene, reached from the menu as a player reaches it.
public class GameTests : Run
{
	static MainController Game { get { return GameObject.Find("GameController").GetComponent<MainController>(); } }

	[Fact]
	public void LaneButtonsMoveTheCarWithinThreeLanesWhilePlaying()
	{
		Click("Wujing");
		Transform car = GameObject.Find("Player").transform;
		float middle = car.position.x;
		// Lanes lie 100 apart: two presses left reach middle - 100 and stop there, and three
		// presses right from there stop at middle + 100.
		Click("Button_Left");
		Click("Button_Left");
		Assert.Equal(middle - 100, car.position.x);
		Click("Button_Right");
		Click("Button_Right");
		Click("Button_Right");
		Assert.Equal(middle + 100, car.position.x);
		MainController.GAMESTATE = 3;
		Click("Button_Left");
		Assert.Equal(middle + 100, car.position.x);
	}

	[Fact]
	public void HudShowsHpProgressMedalAndDistance()
	{
		GameDatas.CAR_LEVEL[0] = 2;
		Click("Bisai");
		Click("Level_1");
		Click("Map_Level_Start");
		Wait(10);
		Assert.Equal(GameDatas.CAR_MOVED_DISTANCE[0], Game.drived_mile, 2);
		// Distance left as bars out of 100 over an 800 course: at 200 driven, (1 - 200/800) * 100
		// = 75 bars.
		int left = (int)((1 - Game.drived_mile / 800) * 100);
		Assert.Equal(new string('|', left), Text("blackText"));
		Assert.Equal(235 * Game.drived_mile / 800 - 3, GameObject.Find("moveBar").transform.position.x, 0.5);
		Assert.Equal("HP           120/120", Text("hptext"));
		Assert.Equal("", Text("text"));
		// Dropping hp from 120 to 30 fills the lost-hp bar with (1 - 30/120) * 100 = 75 marks; at
		// full hp it was empty.
		Game.sp.car_real_hp = 30;
		Wait(0.1f);
		Assert.Equal(new string('|', 75), Text("text"));
		// Medal art follows the stored distance: 6000 gives the first texture, 20000 the second,
		// and 60000 hides the medal.
		GameDatas.CAR_MOVED_DISTANCE[0] = 6000;
		Wait(0.1f);
		Assert.Equal("textures_1", Art("Medal"));
		GameDatas.CAR_MOVED_DISTANCE[0] = 20000;
		Wait(0.1f);
		Assert.Equal("textures_2", Art("Medal"));
		GameDatas.CAR_MOVED_DISTANCE[0] = 60000;
		Wait(0.1f);
		Assert.False(Shown("Medal"));
		Wait(35);
		Assert.Equal("", Text("blackText"));
	}

	[Fact]
	public void EndlessGameOverRetriesWithPowerOrReturnsToTheMap()
	{
		Click("Wujing");
		Wait(1);
		GameDatas.USER_Power = 0;
		Click("chongxintiaozhan");
		Assert.Equal("体力值不足，需要去主界面购买!", Text("Info"));
		Assert.True(Game.drived_mile > 19);
		GameDatas.USER_Power = 3;
		Click("chongxintiaozhan");
		Assert.Equal(2, GameDatas.USER_Power);
		Assert.True(Game.drived_mile < 5);
		Click("toMainMenu");
		Assert.Equal("GameMenu", Application.loadedLevelName);
		Assert.True(Shown("Map_1") && !Shown("gui_main"));
		Assert.False(GameDatas.needToMap);
		Restart();
		// The distance of the run left through toMainMenu was written to the save and outlives the
		// restart.
		Assert.True(GameDatas.CAR_MOVED_DISTANCE[0] > 19);
	}

	[Fact]
	public void ReviveAndLightningAreAnsweredUnpaidAndPaidAnswersApply()
	{
		Click("Wujing");
		PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Lightning);
		// A purchase holds the game in state 3 until the billing answers; the unpaid answer
		// arrives one frame later and sets it back to 1.
		Assert.Equal(3, MainController.GAMESTATE);
		Player.Frame();
		Assert.Equal(1, MainController.GAMESTATE);
		Game.pre_fuhuo.SetActive(true);
		PurchaseAndroid.Instance.Purchase(PurchaseAndroid.PurchaseType.Buy_Fuhuo);
		Wait(0.5f);
		Assert.Equal(3, MainController.GAMESTATE);
		Assert.Equal(1, Printed("billing: Buy 0"));
		Assert.Equal(1, Printed("billing: Buy 2"));
		Game.sp.car_real_hp = 10;
		PurchaseAndroid.Instance.AndroidCallback("com.Jalrerix.bbracing.fuhuo");
		Assert.Equal(100, Game.sp.car_real_hp);
		Assert.Equal(1, MainController.GAMESTATE);
		Assert.NotNull(Game.sp.GetComponent<MakeAlpha>());
		PurchaseAndroid.Instance.AndroidCallback("com.Jalrerix.bbracing.lightning");
		Assert.Equal("3", Text("LightningNum"));
		Assert.Equal("weaponicon", Art("gui_button_lightning"));
		Assert.True(Shown("glow"));
		// The lightning count is not kept by the save, so it is 0 after Restart.
		Restart();
		Assert.Equal(0, GameDatas.lightning_num);
	}

	[Fact]
	public void GameEffectsBlinkAndHide()
	{
		Click("Wujing");
		Transform shield = GameObject.Find("invincible").transform;
		Game.GameRecover();
		Wait(0.2f);
		Material[] car = Game.sp.renderer.materials;
		// GameRecover blinks the car: 0.2 s in, both materials are nearly transparent, and 0.1 s
		// later the first is opaque again.
		Assert.True(car[0].color.a < 0.1f && car[1].color.a < 0.1f);
		Wait(0.1f);
		Assert.True(car[0].color.a > 0.9f);
		bool moved = false;
		for (int i = 0; i < 25; i++)
		{
			Player.Frame();
			moved |= shield.position.y == 200;
		}
		Assert.True(moved);
		Wait(3);
		Assert.Equal(1, car[0].color.a);
		Assert.Null(Game.sp.GetComponent<MakeAlpha>());
		Assert.Equal(0, shield.position.y);
		Assert.Null(shield.GetComponent<MakeInvincibleAnimate>());
	}
}
