// What the player does in the menu and shop (level 0), a test each, then the shop's buying rules.
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Plays level 0 from a fresh Menu() each time, with cleared prefs, full volume and no pending
/// quit. The facts click buttons by object name. They then check where panels sit, with y 10000 for
/// a hidden one, what SpriteText shows and what the shop saved in PlayerPrefs. Look and HairMesh
/// find ShopPitcherLookMgr and the pitcher's hair mesh again at each use, so they follow the
/// tried-on and equipped sets as they change.
/// </summary>
public class MenuTests
{
	static ShopPitcherLookMgr Look { get { return Find<ShopPitcherLookMgr>(); } }

	static Mesh HairMesh(string pitcher)
	{
		// The mesh shared by the hair_h0 child shows which head gear is worn, and the asserts
		// compare it by reference.
		return ((SkinnedMeshRenderer)GameObject.Find(pitcher + "/hair_h0").GetComponent("SkinnedMeshRenderer")).sharedMesh;
	}

	[Fact]
	public void MainMenuSlidesInAndTheSoundButtonTurnsSoundOffAndOn()
	{
		Driver d = Menu();
		Assert.True(Find<MainUIMgr>().isMain);
		Assert.True(At("singlePlayBtn").x < -1000);
		d.Command("wait 1");
		// The play button starts left of x −1000 and slides to −300 within a second.
		Assert.Equal(-300.0, At("singlePlayBtn").x, 3);
		Assert.Equal(10000.0, At("ShopUI").y);
		d.Command("click sndBtn");
		Assert.Equal(0.0, AudioListener.volume);
		d.Command("click sndBtn");
		Assert.Equal(1.0, AudioListener.volume);
	}

	[Fact]
	public void CodesTypedInTheNameFieldAddCoinsOrReset()
	{
		Driver d = Menu();
		foreach (string code in new[] { "JalsaTor500", "KillingField1000", "AcePitcher2000", "nothing" })
		{
			d.Command("type " + code);
			d.Command("click sndBtn");
		}
		// Starting from no saved money, the four typed codes together must leave 3500 coins.
		Assert.Equal(3500, PlayerPrefs.GetInt("GameMoney"));
		Look.possessArr.Push("Phoenix Cap");
		d.Command("type velmevelReset");
		d.Command("click sndBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("GameMoney"));
		// The reset clears the money and brings the owned list back to six entries, dropping the
		// pushed extra one.
		Assert.Equal(6, Look.possessArr.length);
	}

	[Fact]
	public void ShopOpensOnTheFirstTabAndTabsSwitch()
	{
		Driver d = Menu();
		d.Command("click shopBtn");
		Assert.False(Find<MainUIMgr>().isMain);
		Assert.Equal(Vector3.zero, At("ShopUI"));
		Assert.Equal(10000.0, At("MainUI").y);
		Assert.Equal("Phoenix Cap", Text("equipment1/nameText"));
		Assert.Equal("1200", Text("equipment1/priceText"));
		Assert.False(Shown("equipment5"));
		// Menu() deleted all prefs, so the money and stamina texts read 0.
		Assert.Equal("0", Text("moneyText"));
		Assert.Equal("0", Text("staminaText"));
		d.Command("click topTab");
		Assert.Equal(EQUIPMENT.EQUIPMENT_TOP, Find<equipScrollView>().equipmentTabState);
		Assert.Equal("Phoenix Jersey", Text("equipment1/nameText"));
	}

	[Fact]
	public void FirstPressTriesAnItemOn()
	{
		Driver d = Menu();
		d.Command("click shopBtn");
		d.Command("click equipment2");
		Assert.Same(Look.headGearMesh[2], HairMesh("PitcherPrefab(Clone)"));
		// Trying an item on fills the try-on array, while the equipped array keeps its default.
		Assert.Equal("Thunders Cap", Look.codyIndexArr[0]);
		Assert.Equal("default hair", Look.equipIndexArr[0]);
		Assert.Equal("8", Text("staminaText"));
		Assert.Equal("7", Text("velocityText"));
	}

	[Fact]
	public void SecondPressOpensTheBuyWindowAndBuyingWantsTheMoney()
	{
		Driver d = Menu();
		d.Command("click shopBtn");
		d.Command("click equipment1");
		d.Command("click equipment1");
		Assert.Equal("Phoenix Cap", Text("popupNameText"));
		// The second press opens the buy window at z −1. Buying with no money swaps it for the
		// not-enough window.
		Assert.Equal(new Vector3(0, 0, -1), At("equipPopupWnd"));
		d.Command("click buyBtn");
		Assert.Equal(new Vector3(0, 0, -1), At("notEnoughMoneyWnd"));
		Assert.Equal(10000.0, At("equipPopupWnd").y);
		Assert.False(GameObject.Find("equipment1/soldOutMark").renderer.enabled);
		d.Command("click notEnoughMoneyCancelBtn");
		Assert.Equal(10000.0, At("notEnoughMoneyWnd").y);
		PlayerPrefs.SetInt("GameMoney", 1500);
		d.Command("click equipment1");
		d.Command("click buyBtn");
		// 1500 − 1200 = 300. Buying alone adds the item to the owned list without equipping it.
		Assert.Equal(300, PlayerPrefs.GetInt("GameMoney"));
		Assert.Contains("Phoenix Cap", PlayerPrefsX.GetStringArray("PossessiveEquipmentName"));
		Assert.True(GameObject.Find("equipment1/soldOutMark").renderer.enabled);
		Assert.Equal("default hair", Look.equipIndexArr[0]);
	}

	[Fact]
	public void SecondPressOnAnOwnedItemEquipsItAndSavesTheStats()
	{
		Driver d = Menu();
		PlayerPrefs.SetInt("GameMoney", 2000);
		d.Command("click shopBtn");
		d.Command("click topTab");
		d.Command("click equipment1");
		d.Command("click equipment1");
		d.Command("click buyBtn");
		// A press on an item already owned equips it and saves its stats.
		d.Command("click equipment1");
		Assert.Equal("Phoenix Jersey", PlayerPrefsX.GetStringArray("kEquipedName")[1]);
		Assert.True(GameObject.Find("equipment1/equipMark").renderer.enabled);
		Assert.False(GameObject.Find("equipment0/equipMark").renderer.enabled);
		Assert.Equal(10, PlayerPrefs.GetInt("kStamina"));
		Assert.Equal(4, PlayerPrefs.GetInt("kVelocity"));
		Assert.Equal(4, PlayerPrefs.GetInt("kMovement"));
	}

	[Fact]
	public void BackToMainDressesThePitcherInTheEquippedSetAgain()
	{
		Driver d = Menu();
		d.Command("click shopBtn");
		d.Command("click equipment3");
		d.Command("click backBtn");
		Assert.True(Find<MainUIMgr>().isMain);
		Assert.Equal("default hair", Look.codyIndexArr[0]);
		// Leaving the shop drops the tried-on item and shows index 0's mesh again.
		Assert.Same(Look.headGearMesh[0], HairMesh("PitcherPrefab(Clone)"));
	}

	[Fact]
	public void StatInfoWindowOpensAndCloses()
	{
		Driver d = Menu();
		d.Command("click shopBtn");
		d.Command("click statInfoBtn");
		Assert.Equal(new Vector3(0, 0, -1), At("statInfoWnd"));
		d.Command("click statInfoCancelBtn");
		Assert.Equal(10000.0, At("statInfoWnd").y);
	}

	[Fact]
	public void CoinButtonsOfTheCoinListAddTheirCoins()
	{
		Driver d = Menu();
		d.Command("click coinX21000Btn");
		d.Command("click coinX45000Btn");
		// Starting from zero, the two buttons must add 66000 between them.
		Assert.Equal(66000, PlayerPrefs.GetInt("GameMoney"));
	}

	[Fact]
	public void BackKeyOpensTheQuitWindowOrLeavesTheShopAndMailCallsThePlugin()
	{
		Driver d = Menu();
		d.Command("key escape");
		Assert.Equal(new Vector3(0, 0, -1), At("quitWnd"));
		d.Command("click quitNoBtn");
		Assert.Equal(10000.0, At("quitWnd").y);
		d.Command("click shopBtn");
		// In the shop, escape goes back to main instead of opening the quit window.
		d.Command("key escape");
		Assert.True(Find<MainUIMgr>().isMain);
		Assert.Contains("MailCall", Logged(() => d.Command("click mailBtn")));
		d.Command("key escape");
		d.Command("click quitYesBtn");
		Assert.True(d.quit);
	}

	[Fact]
	public void DraggingTurnsTheShopPitcherWhoIdles()
	{
		Driver d = Menu();
		Transform pitcher = GameObject.Find("ShopPitcher").transform;
		d.Command("swipe 600 300 900 300 0.5");
		// The first drag, starting at x 600, must leave the pitcher facing forward. The second,
		// starting at x 200, turns it by 55° to 60°.
		Assert.Equal(Vector3.forward, pitcher.forward);
		d.Command("swipe 200 300 380 300 0.5");
		Assert.InRange(Vector3.Angle(Vector3.forward, pitcher.forward), 55, 60.1);
		d.Command("wait 5");
		Assert.True(GameObject.Find("PitcherPrefab(Clone)").animation.IsPlaying("pitcher1_shopIdle"));
	}

	[Fact]
	public void SinglePlaySavesTheEquipmentAndLoadsTheGame()
	{
		Driver d = Menu();
		d.Command("click singlePlayBtn");
		Assert.Equal("default hair", PlayerPrefsX.GetStringArray("kEquipedName")[0]);
		Assert.True(PlayerPrefs.HasKey("kStamina"));
		// No MenuEventScript remains, so the game scene has replaced the menu and starts in the
		// intro.
		Assert.Null(Find<MenuEventScript>());
		Assert.Equal(GAME_STATE.STATE_INTRO, Find<GameMgr>().gameState);
	}

	[Fact]
	public void BuyingAtExactlyThePriceAndBuyAndEquipOrCancel()
	{
		Driver d = Menu();
		PlayerPrefs.SetInt("GameMoney", 1200);
		d.Command("click shopBtn");
		d.Command("click equipment1");
		d.Command("click equipment1");
		d.Command("click cancelBtn");
		Assert.Equal(10000.0, At("equipPopupWnd").y);
		Assert.Equal(1200, PlayerPrefs.GetInt("GameMoney"));
		d.Command("click equipment1");
		d.Command("click buyAndEquipBtn");
		// Money equal to the price buys the item and leaves 0, and buy-and-equip equips it at
		// once.
		Assert.Equal(0, PlayerPrefs.GetInt("GameMoney"));
		Assert.Equal("Phoenix Cap", Look.equipIndexArr[0]);
		Assert.Equal(6, PlayerPrefs.GetInt("kStamina"));
		d.Command("click equipment2");
		d.Command("click equipment2");
		d.Command("click buyAndEquipBtn");
		// With 0 coins the next buy-and-equip opens the not-enough window and keeps the cap
		// equipped.
		Assert.Equal(new Vector3(0, 0, -1), At("notEnoughMoneyWnd"));
		Assert.Equal("Phoenix Cap", Look.equipIndexArr[0]);
	}
}
