/*
 * Checks the main menu's store, outfits, scroll targets, big sale, daily reward, free diamonds,
 * in-menu ad and reward video by driving the game through Harness taps, holds and waits. Each test
 * starts from a save seeded by StartWith. Tests that restart pass the returned file back in, so
 * bought outfits, the sale end and the free-diamond wait carry over. Waits of hours or days move
 * the clock that the daily and eight-hour limits read. Program.Tap is used where a tap must be
 * refused; it returns a message such as "button disabled: ..." instead of null.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>From the main menu: store, big sale, daily reward, free diamonds, in-menu ad and reward video.</summary>
public class StoreTests
{
	/// <summary>
	/// P ends in a slash so pop-up names append directly; D is completed as D + day + "/Button" +
	/// day for the daily buttons.
	/// </summary>
	const string R = "UIRoot", S = R + "/StoreMenu", P = R + "/PopUpWindow/", D = R + "/DailyMenu/Day";

	/// <summary>
	/// The seed runs before the game starts and PlayerPrefs.Save keeps its values for that start.
	/// Passing back the string a previous call returned restarts on the same saved data.
	/// </summary>
	static string StartWith(Action seed, float seconds = 1, string file = null)
	{
		file = Harness.Fresh(file);
		seed();
		PlayerPrefs.Save();
		return Harness.StartGame(seconds, file);
	}
	/// <summary>
	/// The 0.3 s wait gives the mission map time to appear before its buttons are tapped.
	/// </summary>
	static void ToMap() { Harness.Tap(R + "/Title", "Play"); Harness.Wait(0.3f); }
	static T Get<T>(string path) where T : Component { return Harness.Find(path).GetComponent<T>(); }
	/// <summary>
	/// A button can be shown yet disabled, so this reads UIButton.isEnabled instead of
	/// Harness.Active.
	/// </summary>
	static bool Enabled(string path) { return Get<UIButton>(path).isEnabled; }
	/// <summary>
	/// The items list scrolls by moving this y. The scroll test reads offsets from its top: 320 for
	/// the AddFive packs and 450 for the cards.
	/// </summary>
	static float ItemsY { get { return Harness.Find(S + "/Items").transform.localPosition.y; } }
	/// <summary>
	/// The state labels of the five outfits, in order: "selected", "sold out" for owned but not
	/// worn, or the price.
	/// </summary>
	static string[] ClothStates { get { return Enumerable.Range(0, 5).Select(i => Harness.Text(S + "/Cloth/Cloth" + i + "/State")).ToArray(); } }
	static void NoErrors() { Assert.Empty(Harness.Errors()); }

	[Fact]
	public void ItemsAreBoughtWithDiamondsOrAskForMore()
	{
		// With AddFive seeded to 0, the AddFive total after buying equals what the two packs give.
		StartWith(() => PlayerData.Level_SetAddFive(0));
		Harness.Tap(R, "StoreClicked");
		Harness.Tap(S, "BuyLifePack", S + "/Items/AddFive1");
		// Both packs cost 325 of the starting 500 diamonds (500 → 175). The outfit test shows
		// AddFive4 alone costs 300, which leaves 25 for AddFive1.
		Harness.Tap(S, "BuyLifePack", S + "/Items/AddFive4");
		Assert.Equal(105, PlayerData.PlayerAddFive);
		Assert.Equal(175, PlayerData.PlayerDiamond);
		Assert.Equal("105", Harness.Text(R + "/PlayerDataDisplay/AddFive"));
		Assert.Equal("175", Harness.Text(S + "/Diamonds"));
		// Card1 costs 100 (175 → 75) and is logged as item 5 in the events below.
		Harness.Tap(S, "BuyFreeCard", S + "/Items/Card1");
		Assert.Equal(7, PlayerPrefs.GetInt("PlayerCards"));
		Assert.Equal("75", Harness.Text(R + "/PlayerDataDisplay/Diamonds"));
		Assert.Equal(new[] { "flurryEvent_ItemBought 1", "flurryEvent_ItemBought 4", "flurryEvent_ItemBought 5" }, AndroidActivity.Events.Where(e => e.Contains("ItemBought")));
		// Short: the pop-up shows what is missing, nothing is spent; OK opens the store at the diamonds.
		Harness.Tap(S, "BuyFreeCard", S + "/Items/Card2");
		// The pop-up shows the shortfall, not the price: Card2 costs 75 + 375 = 450, and AddFive3
		// costs 75 + 5 = 80.
		Assert.Equal("375", Harness.Text(P + "NeedMoreDiamond/Num"));
		Harness.Tap(S, "BuyLifePack", S + "/Items/AddFive3");
		Assert.Equal("5", Harness.Text(P + "NeedMoreDiamond/Num"));
		Assert.True(Harness.Active(R + "/BlackMask/PopUpMask"));
		Assert.Equal(75, PlayerData.PlayerDiamond);
		Assert.Equal(7, PlayerData.PlayerCard);
		Assert.Equal(105, PlayerData.PlayerAddFive);
		Harness.Tap(P + "NeedMoreDiamond", "OK");
		Assert.False(Harness.Active(P + "NeedMoreDiamond"));
		Assert.False(Harness.Active(R + "/BlackMask/PopUpMask"));
		Assert.True(Harness.Active(S));
		// OK leaves the store open, scrolled to its top at the diamonds.
		Assert.Equal(0, ItemsY);
		NoErrors();
	}

	[Fact]
	public void OutfitsAreBoughtOnceThenSelectedAndKept()
	{
		// An empty seed keeps the default save; the file is kept for the restart below.
		string file = StartWith(() => { });
		Harness.Tap(R, "StoreClicked");
		Assert.False(Harness.Active(S + "/Cloth"));
		// The outfit tab shows its page instead of the items and loads the outfits.
		Harness.Tap(S + "/ClothTab", "OnClick");
		Assert.False(Harness.Active(S + "/Items"));
		// The gem icon is hidden on outfits that need no payment and shown on those that still
		// have a price.
		Assert.False(Harness.Find(S + "/Cloth/Cloth0/GemTex").activeSelf);
		Assert.Equal(new[] { "selected", "70", "70", "90", "100" }, ClothStates);
		// Cloth3 costs 90 (500 → 410). The old outfit turns "sold out" and the new one "selected".
		Harness.Tap(S + "/Cloth/Cloth3", "BuyCloth", S + "/Cloth/Cloth3");
		Assert.Equal(410, PlayerData.PlayerDiamond);
		Assert.Equal(new[] { "sold out", "70", "70", "selected", "100" }, ClothStates);
		Assert.False(Harness.Find(S + "/Cloth/Cloth3/GemTex").activeSelf);
		Assert.True(Harness.Find(S + "/Cloth/Cloth1/GemTex").activeSelf);
		// An owned outfit is selected again for free.
		Harness.Tap(S + "/Cloth/Cloth0", "BuyCloth", S + "/Cloth/Cloth0");
		Harness.Tap(S + "/Cloth/Cloth3", "BuyCloth", S + "/Cloth/Cloth3");
		Harness.Tap(S + "/Cloth/Cloth0", "BuyCloth", S + "/Cloth/Cloth0");
		Assert.Equal(410, PlayerData.PlayerDiamond);
		Assert.Equal("410", Harness.Text(S + "/Diamonds"));
		Assert.Equal(new[] { "selected", "70", "70", "sold out", "100" }, ClothStates);
		// One character per outfit, 1 where owned: Cloth0 and Cloth3 give "10010".
		Assert.Equal("10010", PlayerPrefs.GetString("ClothAvailable"));
		Assert.Contains("flurryEvent_ClothBought 3", AndroidActivity.Events);
		// Tabs: closing puts the store back on its items tab.
		Harness.Tap(S, "CloseWindow");
		Assert.True(Get<UIToggle>(S + "/ItemTab").value);
		Assert.False(Get<UIToggle>(S + "/ClothTab").value);
		// Kept after a restart; then too few diamonds for the last one.
		StartWith(() => { }, 1, file);
		Harness.Tap(R, "StoreClicked");
		Harness.Tap(S + "/ClothTab", "OnClick");
		Assert.Equal(new[] { "selected", "70", "70", "sold out", "100" }, ClothStates);
		Harness.Tap(S + "/ItemTab", "OnClick");
		// AddFive4 takes 300 (410 → 110) and Cloth1 takes 70 (110 → 40), so Cloth4 at 100 is short
		// by 60.
		Harness.Tap(S, "BuyLifePack", S + "/Items/AddFive4");
		Harness.Tap(S + "/ClothTab", "OnClick");
		Harness.Tap(S + "/Cloth/Cloth1", "BuyCloth", S + "/Cloth/Cloth1");
		Harness.Tap(S + "/Cloth/Cloth4", "BuyCloth", S + "/Cloth/Cloth4");
		Assert.Equal("60", Harness.Text(P + "NeedMoreDiamond/Num"));
		Assert.Equal(new[] { "sold out", "selected", "70", "sold out", "100" }, ClothStates);
		// The worn outfit is stored by its index, here Cloth1.
		Assert.Equal(1, PlayerData.GetBallCloth());
		Assert.Equal(40, PlayerData.PlayerDiamond);
		NoErrors();
	}

	[Fact]
	public void StoreScrollsToTheAskedEntryAndPopUpsOpenIt()
	{
		// No cards, so Free Play below has to ask for more.
		StartWith(() => PlayerData.Level_SetCards(0));
		ToMap();
		float top = ItemsY;
		Harness.Tap(R + "/RelativeStaticPage", "ShowAddFiveInStore");
		Assert.Equal(top + 320, ItemsY);
		Harness.Tap(R + "/RelativeStaticPage", "ShowCardInStore");
		Assert.Equal(top + 450, ItemsY);
		Harness.Tap(R + "/RelativeStaticPage", "ShowDiamondInStore");
		Assert.Equal(top, ItemsY);
		// Asking for the diamonds leaves the next-item marker at 0.
		Assert.Equal(0, GlobalData.NextItem);
		Harness.Tap(S, "CloseWindow");
		Assert.False(Harness.Active(S));
		// No card for free play: the need-more-card pop-up opens the store at the cards, over the closed detail.
		Harness.Tap(R, "ShowLevelDetail", "UIRoot/MissionMenu/Map/Area1/Level1");
		Harness.Wait(0.3f);
		Harness.Tap(R + "/LevelDetail", "FreePlay");
		// GoToStore closes the pop-up and the level detail, then scrolls to the cards just as
		// ShowCardInStore does.
		Harness.Tap(P + "NeedMoreCard", "GoToStore");
		Assert.False(Harness.Active(P + "NeedMoreCard"));
		Assert.False(Harness.Active(R + "/LevelDetail"));
		Assert.True(Harness.Active(S));
		Assert.Equal(top + 450, ItemsY);
		Assert.False(PopUpWindow.instance.PopUpActive);
		// The need-more-ball pop-up: Close just closes; GoToStore opens the store.
		Harness.Tap(R + "/PopUpWindow", "PopNoBall");
		Harness.Tap(P + "NeedMoreBall", "Close");
		Assert.False(Harness.Active(P + "NeedMoreBall"));
		Harness.Tap(R + "/PopUpWindow", "PopNoBall");
		Harness.Tap(P + "NeedMoreBall", "GoToStore");
		Assert.False(Harness.Active(P + "NeedMoreBall"));
		Assert.True(Harness.Active(S));
		// A store opened from this pop-up sits over the secondary mask and clears the pop-up mask.
		Assert.True(Harness.Active(R + "/BlackMask/SecondaryMask"));
		Assert.False(Harness.Active(R + "/BlackMask/PopUpMask"));
		NoErrors();
	}

	/// <summary>
	/// Writes the sale end as the local time now plus seconds; a negative value gives an end
	/// already past at start.
	/// </summary>
	static string SaleEndsIn(double seconds, string file = null)
	{
		DateTime e = DateTime.Now.AddSeconds(seconds);
		return StartWith(() => PlayerData.SetSaleEndTime(e.Year, e.Month, e.Day, e.Hour, e.Minute, e.Second), 1, file);
	}

	[Fact]
	public void BigSaleCountsDownToTheSavedEndThenIsSoldOut()
	{
		string file = SaleEndsIn(3600);
		// Only "0:59:" is checked, since the start takes some seconds from the hour.
		Assert.StartsWith("0:59:", Harness.Text(R + "/Title/BigSaleTime"));
		Harness.Tap(R + "/Title/BigSale", "BigsaleClicked");
		Assert.StartsWith("0:59:", Harness.Text(R + "/BigSaleMenu/CountDown"));
		Assert.True(Enabled(R + "/BigSaleMenu/Buy"));
		Assert.Equal("4.99$", Harness.Text(R + "/BigSaleMenu/Buy/Label"));
		// Opening the sale page hides the title's countdown; closing the page brings it back.
		Assert.False(Harness.Active(R + "/Title/BigSaleTime"));
		Harness.Tap(R + "/BigSaleMenu", "CloseWindow");
		Assert.StartsWith("0:59:", Harness.Text(R + "/Title/BigSaleTime"));
		// Both countdowns run out: the title's stops at zero, the page turns sold out.
		SaleEndsIn(3, file);
		Harness.Wait(4);
		// After the end the title's countdown stays at zero and does not go below it.
		Assert.Equal("0:00:00", Harness.Text(R + "/Title/BigSaleTime"));
		Harness.Tap(R, "BigsaleClicked");
		Harness.Wait(4);
		Assert.False(Enabled(R + "/BigSaleMenu/Buy"));
		Assert.Equal("SoldOut", Harness.Text(R + "/BigSaleMenu/Buy/Label"));
		Assert.False(Harness.Active(R + "/BigSaleMenu/ADFree"));
		// Once past the saved end: no sale on the title; the page, if reached, is sold out.
		SaleEndsIn(-1, file);
		Assert.False(Harness.Active(R + "/Title/BigSale"));
		Assert.False(Harness.Active(R + "/Title/BigSaleTime"));
		Harness.Tap(R, "BigsaleClicked");
		Assert.False(Enabled(R + "/BigSaleMenu/Buy"));
		Assert.Equal("SoldOut", Harness.Text(R + "/BigSaleMenu/Buy/Label"));
		Assert.Equal("0:00:00", Harness.Text(R + "/BigSaleMenu/CountDown"));
		NoErrors();
	}

	[Fact]
	public void DailyRewardsOnePerDayThenCloseLeadsToTheBigSale()
	{
		StartWith(() => PlayerData.Level_SetAddFive(0));
		// Running totals expected after each day's claim. For example, day 2 adds 4 AddFive (2 →
		// 6) and no cards, day 3 adds 3 cards (2 → 5), and day 7 adds neither.
		int[] addFive = { 2, 6, 6, 11, 16, 22, 22 }, cards = { 2, 2, 5, 5, 5, 5, 5 };
		for (int day = 1; day <= 7; day++)
		{
			// Each later day's claim is reached by moving the clock a full day.
			if (day > 1) Harness.Wait(24 * 3600);
			Harness.Tap(R, "DailyClicked");
			string button = D + day + "/Button" + day;
			Assert.Equal("get", Harness.Text(button + "/Label"));
			Assert.True(Harness.Active(D + day + "/New"));
			Harness.Tap(R + "/DailyMenu", "GetReward", button);
			Assert.Equal(new[] { addFive[day - 1], cards[day - 1] }, new[] { PlayerData.PlayerAddFive, PlayerData.PlayerCard });
			Assert.Equal("complete", Harness.Text(button + "/Label"));
			// Once a day: the button is off at once.
			Assert.NotNull(Program.Tap(R + "/DailyMenu", "GetReward", button));
			Harness.Tap(R + "/DailyMenu", "CloseWindow");
			// The first close leads to the running big sale; later ones do not.
			Assert.Equal(day == 1, Harness.Active(R + "/BigSaleMenu"));
			if (day == 1) Harness.Tap(R + "/BigSaleMenu", "CloseWindow");
		}
		// Diamonds end 20 above the 500 start, the week's diamond reward.
		Assert.Equal(520, PlayerData.PlayerDiamond);
		Assert.Equal("520", Harness.Text(R + "/PlayerDataDisplay/Diamonds"));
		Assert.Equal("22", Harness.Text(R + "/PlayerDataDisplay/AddFive"));
		Assert.Contains("flurryEvent_GetDailyBonusTimes 7", AndroidActivity.Events);
		// The eighth day starts the week again.
		Harness.Wait(24 * 3600);
		Harness.Tap(R, "DailyClicked");
		Assert.True(Enabled(D + "1/Button1"));
		NoErrors();
	}

	[Fact]
	public void FreeDiamondsOnTheMapEveryEightHoursOnlineOnly()
	{
		string file = StartWith(() => { });
		ToMap();
		Assert.Equal("get!", Harness.Text(R + "/MissionMenu/FreeDiamondTime"));
		// One claim gives 2 diamonds (500 → 502).
		Harness.Tap(R + "/MissionMenu/FreeDiamond", "GetFreeBall");
		Assert.Equal(502, PlayerData.PlayerDiamond);
		Assert.Equal("502", Harness.Text(R + "/PlayerDataDisplay/Diamonds"));
		Assert.Equal("button disabled: UIRoot/MissionMenu/FreeDiamond", Program.Tap(R + "/MissionMenu/FreeDiamond", "GetFreeBall"));
		Assert.Equal(502, PlayerData.PlayerDiamond);
		Assert.Equal("7:59:59", Harness.Text(R + "/MissionMenu/FreeDiamondTime"));
		// The notification at index 4 is scheduled for the next claim: 8 × 3600 × 1000 =
		// 28,800,000 ms.
		Assert.Equal(8 * 3600 * 1000L, AndroidActivity.Notifications[4].DelayMs);
		// 8 hours later (device clock) it can be claimed again; after a restart the wait goes on, the device clock going on from where it was.
		Harness.Wait(8 * 3600);
		Assert.Equal("get!", Harness.Text(R + "/MissionMenu/FreeDiamondTime"));
		Harness.Tap(R + "/MissionMenu/FreeDiamond", "GetFreeBall");
		Assert.Equal(504, PlayerData.PlayerDiamond);
		// After a restart the claim made at 8 hours still blocks, so the countdown starts again at
		// 7:59.
		StartWith(() => { }, 1, file);
		ToMap();
		Assert.False(Enabled(R + "/MissionMenu/FreeDiamond"));
		Assert.StartsWith("7:59:", Harness.Text(R + "/MissionMenu/FreeDiamondTime"));
		// Offline: neither the button nor its time shows, and nothing is given.
		StartWith(() => { }, 1, file);
		// Online is cleared after the start but before the map opens, and the map still hides both
		// the button and its time.
		AndroidActivity.Online = false;
		ToMap();
		Assert.False(Harness.Active(R + "/MissionMenu/FreeDiamond"));
		Assert.False(Harness.Active(R + "/MissionMenu/FreeDiamondTime"));
		Assert.NotNull(Program.Tap(R + "/MissionMenu/FreeDiamond", "GetFreeBall"));
		NoErrors();
	}

	[Fact]
	public void InMenuAdCountsDownToItsRewardAndLeavingAsksFirst()
	{
		const string A = R + "/AdvertisementSystem";
		StartWith(() => { });
		ToMap();
		Harness.Tap(R + "/MissionMenu/Ads", "clicked");
		// The menu's Ads button is tapped first, then the map's ShowAds opens the ad.
		Harness.Tap(R + "/MissionMenu", "ShowAds");
		// The close delay is picked from five values. The label starts one higher, for example 6
		// for a delay of 5.
		int t = AdvertisementSystem.instance.BeforeCloseTime;
		Assert.Contains(t, new[] { 5, 8, 12, 15, 20 });
		Assert.Equal((t + 1).ToString(), Harness.Text(A + "/Time"));
		Assert.True(Harness.Active(R + "/BlackMask/AdsMask"));
		// The Ads button stays disabled until the ad ends, so a second ad cannot start.
		Assert.False(Enabled(R + "/MissionMenu/Ads"));
		// The back key does nothing under the ad; leaving asks first and pauses the countdown.
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.True(Harness.Active(A));
		Harness.Tap(A, "Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Harness.Active(P + "ExitAds"));
		// With the time scale at 0, 30 s of waiting uses none of the ad's countdown.
		Harness.Wait(30);
		Assert.True(Enabled(R + "/MissionMenu/Ads") == false && Harness.Active(A));
		Harness.Tap(P + "ExitAds", "No");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Harness.Active(P + "ExitAds"));
		// Once resumed, the ad is still up half a second before its delay ends and gone half a
		// second after. For a delay of 5, that is up at 4.5 s and gone by 5.5 s.
		Harness.Wait(t - 0.5f);
		Assert.True(Harness.Active(A));
		Harness.Wait(1);
		Assert.False(Harness.Active(A));
		Assert.False(Harness.Active(R + "/BlackMask/AdsMask"));
		Assert.True(Harness.Active(P + "AdsReward"));
		Assert.True(Enabled(R + "/MissionMenu/Ads"));
		Harness.Tap(P + "AdsReward", "Collect");
		Assert.False(Harness.Active(P + "AdsReward"));
		Assert.False(Harness.Active(R + "/BlackMask/PopUpMask"));
		// Confirming the exit ends the ad at once, without a reward.
		Harness.Tap(R + "/MissionMenu", "ShowAds");
		Harness.Tap(A, "Pause");
		Harness.Tap(P + "ExitAds", "Confirm");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Harness.Active(A));
		// 25 s is longer than the longest delay of 20, so a reward that was still due would have
		// shown by now.
		Harness.Wait(25);
		Assert.False(Harness.Active(P + "AdsReward"));
		Assert.False(AdvertisementSystem.instance.AdActive);
		NoErrors();
	}

	[Fact]
	public void RewardVideoCallbacksGiveADiamondAndSetTheButtonFlag()
	{
		StartWith(() => { });
		ToMap();
		// The Video button is hidden until the platform reports a video through setVideoButton.
		Assert.False(Harness.Active(R + "/MissionMenu/Video"));
		Harness.Tap(R + "/MissionMenu", "PlayVideo");
		Assert.Contains("internalPlayReward", AndroidActivity.Calls);
		// The platform side answers through UnitySendMessage to the "Platform" object; "1" sets
		// the flag and "0" clears it.
		AndroidActivity.UnitySendMessage("Platform", "setVideoButton", "1");
		Assert.True(GlobalData.canPressVedioReward);
		// The reward callback gives one diamond (500 → 501), updates the menu and store labels,
		// and opens the reward pop-up.
		AndroidActivity.UnitySendMessage("Platform", "videoReward", "");
		Assert.Equal(501, PlayerData.PlayerDiamond);
		Assert.Equal("501", Harness.Text(R + "/PlayerDataDisplay/Diamonds"));
		Assert.Equal("501", Harness.Text(S + "/Diamonds"));
		Assert.True(Harness.Active(P + "AdsReward"));
		Harness.Tap(P + "AdsReward", "Collect");
		Assert.False(Harness.Active(P + "AdsReward"));
		AndroidActivity.UnitySendMessage("Platform", "setVideoButton", "0");
		Assert.False(GlobalData.canPressVedioReward);
		NoErrors();
	}
}
