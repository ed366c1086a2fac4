using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "MainMenu": the objects it holds, named as the code looks them up, fields wired.
	/// Pages start hidden (Init shows the title); holders whose Awake sets a static instance stay active.</summary>
	public static void BuildMainMenu()
	{
		GameObject Go(string name, Transform p, bool on = true) { GameObject g = Make(name, p); if (!on) g.SetActive(false); return g; }
		T C<T>(string name, Transform p, bool on = true) where T : Component { return Go(name, p, on).AddComponent<T>(); }
		UIButton Btn(string name, Transform p, string child = null) { UIButton b = C<UIButton>(name, p); if (child != null) C<UISprite>(child, b.transform); return b; }
		// A page or pop-up with its title, so `labels` shows which are up.
		T Page<T>(string name, Transform p) where T : Component { T t = C<T>(name, p); Label("Title", t.transform, name); t.gameObject.SetActive(false); return t; }

		UIRoot root = Make("UIRoot", null).AddComponent<UIRoot>();
		Transform ui = root.transform;
		MainMenuPageSwitch mps = ui.gameObject.AddComponent<MainMenuPageSwitch>();
		mps.SecondaryCollider = Go("SecondaryCollider", ui, false);
		// Title: Play, the big-sale button and its countdown, the more-games hint.
		Title te = mps.te = Page<Title>("Title", ui);
		te.Bigsale = Btn("BigSale", te.transform);
		te.BigSaleTimeRemaining = Label("BigSaleTime", te.transform);
		te.MoreGameRedHint = C<UISprite>("MoreGameHint", te.transform);
		// Mission map: a scroll view of 10 areas of 6 level buttons, the level mark, free diamonds, video, ads.
		MissionMenu mm = mps.mm = Page<MissionMenu>("MissionMenu", ui);
		mm.MissionScrollView = C<UIScrollView>("Map", mm.transform);
		MissionMenuScrollBG bg = C<MissionMenuScrollBG>("ScrollBG", mm.transform);
		bg.Target = mm.MissionScrollView.transform;
		bg.gameObject.AddComponent<SelfAdjustForScrollView>().root = root;
		mm.FreeDiamondButton = Btn("FreeDiamond", mm.transform, "Sprite");
		mm.FreeDiamondCountDownText = Label("FreeDiamondTime", mm.transform);
		mm.VideoRewardButton = Btn("Video", mm.transform, "Sprite");
		Btn("Ads", mm.transform, "FillMask").gameObject.AddComponent<HaveCDButton>();
		mm.LevelMark = C<UISprite>("LevelMark", mm.transform);
		mm.LevelMark.gameObject.AddComponent<TweenScale>().to = new Vector3(1.2f, 1.2f, 1);
		mm.Areas = new Area[10];
		for (int a = 0; a < 10; a++)
		{
			Area area = mm.Areas[a] = C<Area>("Area" + (a + 1), mm.MissionScrollView.transform);
			area.StarSprite = C<UISprite>("Star", area.transform);
			area.AreaStarNum = Label("StarNum", area.transform);
			area.UnLockButton = Btn("UnLock", area.transform);
			area.StarUnlockCondition = Label("Condition", area.UnLockButton.transform);
			area.LinkLines = new UISprite[5];
			for (int i = 0; i < 5; i++) area.LinkLines[i] = C<UISprite>("Line" + (i + 1), area.transform);
			area.Lbtns = new LevelButton[6];
			for (int i = 0; i < 6; i++)
			{
				LevelButton lb = area.Lbtns[i] = C<LevelButton>("Level" + (a * 6 + i + 1), area.transform);
				lb.gameObject.AddComponent<UIButton>();
				lb.BG = C<UISprite>("BG", lb.transform);
				lb.Level = Label("Label", lb.transform);
				lb.Stars = new UISprite[5];
				for (int s = 0; s < 5; s++) lb.Stars[s] = C<UISprite>("Star" + (s + 1), lb.transform);
			}
		}
		mm.FirstInHighLight = C<UISprite>("FirstInHighLight", mm.Areas[0].Lbtns[0].transform, false);
		// Level detail: time ladder, stars, best bar, Play and free play (buttons with a "Sprite" child).
		LevelDetail ld = mps.ld = Page<LevelDetail>("LevelDetail", ui);
		ld.MissionNum = Label("Mission", ld.transform);
		ld.Label_TimeLadder = new UILabel[5];
		for (int i = 0; i < 5; i++) ld.Label_TimeLadder[i] = Label("Time" + (i + 1), ld.transform);
		ld.Stars = new UISprite[5];
		for (int i = 0; i < 5; i++) ld.Stars[i] = C<UISprite>("Star" + (i + 1), ld.transform);
		ld.mBar = C<UIProgressBar>("Best", ld.transform);
		ld.PlayButton = Btn("Play", ld.transform, "Sprite");
		ld.FreeCardPlayButton = Btn("FreePlay", ld.transform, "Sprite");
		ld.CommingSoon = Label("ComingSoon", ld.transform, "coming soon");
		ld.CardNum = Label("Cards", ld.transform);
		ld.AddFiveNum = Label("AddFives", ld.transform);
		// Mini games: three game buttons whose sprites ButtonSpriteChange swaps.
		LittleGameMenu lgm = mps.lgm = Page<LittleGameMenu>("LittleGameMenu", ui);
		ButtonSpriteChange bsc = lgm.gameObject.AddComponent<ButtonSpriteChange>();
		bsc.OriginalSpriteName = "MiniGame_01"; bsc.TargetSpriteName = "MiniGame_02";
		for (int i = 1; i <= 3; i++) Btn("Game" + i, lgm.transform, "Sprite");
		// Store: items (named as StorePurchase switches on them) in a scroll view, outfits, tabs, video.
		StoreMenu sm = mps.sm = Page<StoreMenu>("StoreMenu", ui);
		sm.gameObject.AddComponent<StorePurchase>();
		sm.ItemPage = C<UIScrollView>("Items", sm.transform);
		foreach (string n in new[] { "AddFive1", "AddFive2", "AddFive3", "AddFive4", "Card1", "Card2", "Card3", "ADiamond1", "ADiamond2", "ADiamond3", "ADiamond4", "ADiamond5", "ADiamond6" })
			Btn(n, sm.ItemPage.transform);
		sm.ClothPage = Go("Cloth", sm.transform);
		sm.ClothButtons = new UIButton[5];
		for (int i = 0; i < 5; i++)
		{
			sm.ClothButtons[i] = Btn("Cloth" + i, sm.ClothPage.transform, "GemTex");
			Label("State", sm.ClothButtons[i].transform);
		}
		sm.ItemToggle = C<UIToggle>("ItemTab", sm.transform);
		sm.ClothToggle = C<UIToggle>("ClothTab", sm.transform);
		// The two tabs are one group; each shows its page, the outfit tab loads the outfits.
		sm.ItemToggle.group = sm.ClothToggle.group = 1;
		sm.ItemToggle.value = true;
		sm.ItemToggle.activate = new[] { sm.ItemPage.gameObject };
		sm.ClothToggle.activate = new[] { sm.ClothPage };
		sm.ClothToggle.onChange = sm.OpenClothStore;
		sm.VideoRewardButton = Btn("Video", sm.transform, "Sprite");
		sm.Diamonds = Label("Diamonds", sm.transform);
		// Settings: three toggles; a change of sound or music applies at once.
		SettingMenu setm = mps.setm = Page<SettingMenu>("SettingMenu", ui);
		setm.Sound = C<UIToggle>("Sound", setm.transform);
		setm.Music = C<UIToggle>("Music", setm.transform);
		setm.Notification = C<UIToggle>("Notification", setm.transform);
		setm.Sound.onChange = setm.SoundSettingChanged;
		setm.Music.onChange = setm.MusicSettingChanged;
		// Daily reward: Day1..Day7, each a DayButton with its button ButtonN (child "Label"), "Back" and "New".
		DailyMenu dm = mps.dm = Page<DailyMenu>("DailyMenu", ui);
		dm.Btns = new DayButton[7];
		for (int i = 0; i < 7; i++)
		{
			DayButton day = dm.Btns[i] = C<DayButton>("Day" + (i + 1), dm.transform);
			day.btn = Btn("Button" + (i + 1), day.transform);
			Label("Label", day.btn.transform);
			C<UISprite>("Back", day.transform);
			Go("New", day.transform);
		}
		// Big sale: countdown, Buy (child "Label" for its price), the ad-free badge.
		BigSaleMenu bsm = mps.bsm = Page<BigSaleMenu>("BigSaleMenu", ui);
		bsm.CountDownText = Label("CountDown", bsm.transform);
		bsm.BuyButton = Btn("Buy", bsm.transform);
		Label("Label", bsm.BuyButton.transform);
		bsm.ADFree = C<UISprite>("ADFree", bsm.transform);
		mps.tuto = Page<TutorialPage>("TutorialPage", ui);
		// The bar over the mission and mini pages: page title, mission/store/mini buttons, mini highlight.
		RelativeStaticPage rsp = mps.rsp = Page<RelativeStaticPage>("RelativeStaticPage", ui);
		mps.TopicName = Label("Topic", rsp.transform);
		rsp.MissionButton = Btn("Mission", rsp.transform);
		rsp.MissionSprite = C<UISprite>("Sprite", rsp.MissionButton.transform);
		rsp.StoreButton = Btn("Store", rsp.transform);
		rsp.StoreSprite = C<UISprite>("Sprite", rsp.StoreButton.transform);
		rsp.MiniButton = Btn("Mini", rsp.transform);
		rsp.MiniLabel = Label("Label", rsp.MiniButton.transform, "mini games");
		rsp.MiniHighLight = C<UISprite>("HighLight", rsp.MiniButton.transform);
		rsp.MiniHighLight.gameObject.AddComponent<MiniShine>();
		// Pop-ups, each hidden until asked for.
		PopUpWindow pop = C<PopUpWindow>("PopUpWindow", ui);
		T Pop<T>(string name) where T : Component { return Page<T>(name, pop.transform); }
		pop.BackCollider = Go("BackCollider", pop.transform, false);
		pop.Eads = Pop<ExitAds>("ExitAds");
		pop.AdsR = Pop<AdsReward>("AdsReward");
		pop.NeedDia = Pop<NeedMoreDiamond>("NeedMoreDiamond");
		pop.NeedDia.DiamondNum = Label("Num", pop.NeedDia.transform);
		pop.NeedBall = Pop<NeedMoreBall>("NeedMoreBall");
		pop.NeedCard = Pop<NeedMoreCard>("NeedMoreCard");
		pop.NoConnect = Pop<NoConnection>("NoConnection");
		pop.AUnlock = Pop<AreaUnlock>("AreaUnlock");
		pop.AUnlock.CostNum = Label("Cost", pop.AUnlock.transform);
		ExitGame exit = pop.ExitG = Pop<ExitGame>("ExitGame");
		exit.Title = exit.transform.Find("Title").GetComponent<UILabel>();
		exit.YesButton = Btn("Yes", exit.transform);
		exit.NoButton = Btn("No", exit.transform);
		exit.MoreGamesButton = Btn("MoreGames", exit.transform);
		// Masks behind secondary pages, pop-ups and the in-menu ad.
		BlackMask mask = C<BlackMask>("BlackMask", ui);
		mask.SecondaryMask = C<UISprite>("SecondaryMask", mask.transform, false);
		mask.PopUpMask = C<UISprite>("PopUpMask", mask.transform, false);
		mask.AdsMask = C<UISprite>("AdsMask", mask.transform, false);
		AdvertisementSystem ads = C<AdvertisementSystem>("AdvertisementSystem", ui);
		ads.TimeCountDownLabel = Label("Time", ads.transform);
		ads.TimeCountDownLabel.gameObject.SetActive(false);
		ads.BackCollider = Go("BackCollider", ads.transform, false);
		PlayerDataDisplay pdd = C<PlayerDataDisplay>("PlayerDataDisplay", ui);
		pdd.PlayerAddFive = Label("AddFive", pdd.transform);
		pdd.PlayerCards = Label("Cards", pdd.transform);
		pdd.PlayerDiamond = Label("Diamonds", pdd.transform);
		// The cover over a return from a game, removed at once otherwise.
		GameObject fake = Make("MainMenuFakeProgress", ui, typeof(UIProgressBar));
		MainMenuFakeProgress fp = fake.AddComponent<MainMenuFakeProgress>();
		fp.NeedDestroyObj = fake;
		fp.Tips = Label("Tips", fake.transform);
		// Sounds: one AudioSource per AudioType; BgmPlay on the menu music, ClickedSound on the click.
		AudioController audio = Make("AudioController", null).AddComponent<AudioController>();
		for (int i = 0; i < AudioController.AudioCount; i++)
			audio.audioSources[i] = C<AudioSource>(((AudioType)i).ToString(), audio.transform);
		audio.gameObject.AddComponent<BgmPlay>().Sound = audio.audioSources[(int)AudioType.MainMenuBgm];
		audio.audioSources[(int)AudioType.Click].gameObject.AddComponent<ClickedSound>();
		Make("TutorialManager", null, typeof(TutorialManager));
		Make("Platform", null, typeof(Platform));
	}
}
