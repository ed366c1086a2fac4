using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The device side of the store, sale and rewards: billing never pays until Android reports a purchase; the daily bonus kept by the device.</summary>
public class AndroidTests
{
	const string R = "UIRoot";
	static bool Enabled(string path) { return Harness.Find(path).GetComponent<UIButton>().isEnabled; }
	static void Purchased(string sku) { AndroidActivity.UnitySendMessage("Platform", "onPurcaseSuccess", sku); }

	[Fact]
	public void StoreDiamondsAreOnlyGrantedWhenAndroidReportsThePurchase()
	{
		string file = Harness.StartGame(1);
		Harness.Tap(R, "StoreClicked");
		Harness.Tap(R + "/StoreMenu", "BuyDiamond", R + "/StoreMenu/Items/ADiamond2");
		Assert.Equal(new[] { 1 }, AndroidActivity.BillingRequests);
		Assert.Equal(500, PlayerData.PlayerDiamond);
		Assert.Equal("500", Harness.Text(R + "/StoreMenu/Diamonds"));
		Assert.False(Platform.getAdFree());

		Purchased("product_2");
		Assert.Equal(630, PlayerData.PlayerDiamond);
		Assert.Equal("630", Harness.Text(R + "/StoreMenu/Diamonds"));
		Assert.Equal("630", Harness.Text(R + "/PlayerDataDisplay/Diamonds"));
		Assert.Equal(2, PlayerData.PlayerCard);
		Assert.False(PlayerData.SaleSellOut);
		Assert.True(Platform.getAdFree());
		Assert.Contains("flurryEvent_GemPurchase 2", AndroidActivity.Events);
		Purchased("unknown_sku");
		Assert.Equal(630, PlayerData.PlayerDiamond);
		// A tap handing the handler an object it can't take is refused, not thrown.
		Assert.Equal("no method onPurcaseSuccess taking UIRoot on Platform or its parents", Program.Tap("Platform", "onPurcaseSuccess", R));
		Assert.Empty(Harness.Errors());

		// The diamonds and the ad-free flag are the device's: they survive a restart.
		Harness.StartGame(1, file);
		Assert.Equal(630, PlayerData.PlayerDiamond);
		Assert.True(Platform.getAdFree());
		// On the title page the map's level buttons are hidden: a tap sending one is refused.
		Assert.Equal("no active object " + R + "/MissionMenu/Map/Area1/Level1", Program.Tap(R, "ShowLevelDetail", R + "/MissionMenu/Map/Area1/Level1"));
		Assert.Empty(Harness.Errors());
		// The first product never frees the ads.
		file = Harness.StartGame(1);
		Harness.Tap(R, "StoreClicked");
		Purchased("product_1");
		Assert.Equal(550, PlayerData.PlayerDiamond);
		Assert.False(Platform.getAdFree());
	}

	[Fact]
	public void BigSaleStaysUnsoldUntilAndroidReportsThePurchase()
	{
		Harness.StartGame(1);
		Harness.Tap(R + "/Title/BigSale", "BigsaleClicked");
		Harness.Tap(R + "/BigSaleMenu/Buy", "Buy");
		Assert.Equal(new[] { 6 }, AndroidActivity.BillingRequests);
		Assert.Equal(2, PlayerData.PlayerCard);
		Assert.False(PlayerData.SaleSellOut);
		Assert.Equal(0, PlayerData.GetAvailableCloth()[4]);
		Assert.True(Enabled(R + "/BigSaleMenu/Buy"));
		Assert.Contains(3, AndroidActivity.Notifications.Keys);

		Purchased("product_7");
		Assert.Equal(7, PlayerData.PlayerCard);
		Assert.True(PlayerData.SaleSellOut);
		Assert.True(PlayerData.UpperLimitAvailable);
		Assert.Equal(1, PlayerData.GetAvailableCloth()[4]);
		Assert.Equal(4, PlayerData.GetBallCloth());
		Assert.Equal(500, PlayerData.PlayerDiamond);
		Assert.True(Platform.getAdFree());
		Assert.DoesNotContain(3, AndroidActivity.Notifications.Keys);
		Assert.Equal("SoldOut", Harness.Text(R + "/BigSaleMenu/Buy/Label"));
		Assert.NotNull(Program.Tap(R + "/BigSaleMenu/Buy", "Buy"));
		Assert.Equal(new[] { 6 }, AndroidActivity.BillingRequests);
		Assert.Contains("flurryEvent_BigSalePurchaseSuccessTimes", AndroidActivity.Events);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void DailyBonusClaimIsKeptByTheDeviceAcrossARestart()
	{
		const string D = R + "/DailyMenu/Day";
		string file = Harness.StartGame(1);
		int addFive = PlayerData.PlayerAddFive;
		Harness.Tap(R, "DailyClicked");
		Assert.True(Enabled(D + "1/Button1"));
		Assert.Equal("get", Harness.Text(D + "1/Button1/Label"));
		Harness.Tap(R + "/DailyMenu", "GetReward", D + "1/Button1");
		Assert.Equal(addFive + 2, PlayerData.PlayerAddFive);
		Assert.True(PlayerData.HasGetReward);

		// Same day after a restart: nothing to claim, only day 1 complete.
		Harness.StartGame(1, file);
		Harness.Tap(R, "DailyClicked");
		Assert.True(Harness.Active(R + "/DailyMenu"));
		Assert.DoesNotContain(Enumerable.Range(1, 7), i => Enabled(D + i + "/Button" + i));
		Assert.Equal(new[] { "complete", "day2", "day3" }, Enumerable.Range(1, 3).Select(i => Harness.Text(D + i + "/Button" + i + "/Label")));

		// The next day: day 2 can be claimed.
		Harness.Tap(R + "/DailyMenu", "CloseWindow");
		Harness.Wait(24 * 3600);
		Harness.Tap(R, "DailyClicked");
		Assert.Equal(new[] { "complete", "get", "day3" }, Enumerable.Range(1, 3).Select(i => Harness.Text(D + i + "/Button" + i + "/Label")));
		Assert.True(Enabled(D + "2/Button2"));
		Assert.False(Enabled(D + "1/Button1"));
		// Day 2 claimed, then a restart: the device clock goes on from where it was, so day 3 waits for the next day.
		Harness.Tap(R + "/DailyMenu", "GetReward", D + "2/Button2");
		Harness.StartGame(1, file);
		Harness.Tap(R, "DailyClicked");
		Assert.False(Enabled(D + "3/Button3"));

		// Offline the daily page is not shown: the no-connection pop-up is.
		Harness.StartGame(1, file);
		AndroidActivity.Online = false;
		Harness.Tap(R, "DailyClicked");
		Assert.False(Harness.Active(R + "/DailyMenu"));
		Assert.True(Harness.Active(R + "/PopUpWindow/NoConnection"));
		Assert.Empty(Harness.Errors());
	}
}
