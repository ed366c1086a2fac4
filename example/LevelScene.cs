/*
 * Builds the Level scene in code. A GameScenes root gets one level root per level number, each
 * with a runway, an extra ball, a checkpoint and a finish, and levels 3 and 6 also get their own
 * mechanisms. After that come the reset manager, an inactive item template, the player ball, the
 * managers, the audio sources and the whole UI. Local helper delegates make labels, sprites,
 * progress bars, buttons and titled menu pages. The order matters: levels are built before the
 * ball is wired, so WireMovers and WireDevices can find level objects, and pages are handed to the
 * menu manager before all but the in-game menu are switched off.
 */
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "Level": the objects it holds, named as the code looks them up, fields wired.</summary>
	public static void BuildLevel()
	{
		Func<string, Transform, Vector3, GameObject> at = At;
		Func<string, Transform, Vector3, Vector3, bool, GameObject> box = Box;
		Func<string, Transform, int, UILabel[]> labels = (prefix, parent, n) => { UILabel[] a = new UILabel[n]; for (int i = 0; i < n; i++) a[i] = Label(prefix + i, parent); return a; };
		Func<string, Transform, int, UISprite[]> sprites = (prefix, parent, n) => { UISprite[] a = new UISprite[n]; for (int i = 0; i < n; i++) a[i] = Make(prefix + i, parent).AddComponent<UISprite>(); return a; };
		// Makes an object carrying UIProgressBar, adds the given type and casts it to ProgressBar,
		// so that type must derive from ProgressBar or the cast throws; a Foreground child sprite
		// becomes the bar's sprite.
		Func<string, Transform, Type, Component> bar = (name, parent, type) =>
		{
			GameObject g = Make(name, parent, typeof(UIProgressBar));
			ProgressBar b = (ProgressBar)g.AddComponent(type);
			b.sprite = Make("Foreground", g.transform).AddComponent<UISprite>();
			return b;
		};
		Func<string, Transform, UIButton> button = (name, parent) => { UIButton b = Make(name, parent).AddComponent<UIButton>(); Label("Label", b.transform, name); return b; };
		// A page with its title, so `labels` shows which pages are up.
		Func<string, Transform, Type, MenuPage> page = (name, parent, type) => { MenuPage m = (MenuPage)Make(name, parent).AddComponent(type); Label("Title", m.transform, name); return m; };

		// Levels: a root for each level of LevelInfo; LevelInitialize destroys every LevelN but the one in GlobalData.NextLoadedLevel.
		// Each is a runway along +Z: floor, an extra ball at z 2, a checkpoint at z 4, the finish at z 20.
		// Level mechanisms go under a root's ActiveObjects (reset on death, restarted on Restart).
		Transform scenes = Make("GameScenes", null).transform;
		// Makes one root for each level from 1 to LevelNumbers; if there are fewer than 3 or 6
		// levels, BuildDevices or BuildMovers is never called.
		for (int n = 1; n <= GlobalData.LevelNumbers; n++)
		{
			Transform lv = Make("Level" + n, scenes).transform;
			// A centre of z 9 and a length of 24 give a runway from z -3 to 21 with its top at 0,
			// which the pieces at y 0.5 sit on.
			box("Floor", lv, new Vector3(0, -0.5f, 9), new Vector3(3, 1, 24), false);
			at("InitialRespawnPoint", lv, new Vector3(0, 0.5f, 0));
			Transform act = Make("ActiveObjects", lv).transform;
			GameObject pick = at("AddBall", act, new Vector3(0, 0.5f, 2));
			pick.AddComponent<SphereCollider>().isTrigger = true;
			pick.AddComponent<AddBall>();
			RespawnPlace cp = box("CheckPoint", act, new Vector3(0, 0.5f, 4), new Vector3(3, 1, 0.5f), true).AddComponent<RespawnPlace>();
			cp.RespawnTrans = at("RespawnTrans", cp.transform, new Vector3(0, 0.5f, 4)).transform;
			FinishPoint fp = box("FinishPoint", act, new Vector3(0, 0.5f, 20), new Vector3(3, 1, 1), true).AddComponent<FinishPoint>();
			// The shared finish starts out working, unlike level 3's LockedFinish, which leaves
			// InWork unset and is listed by a switch.
			fp.InWork = true;
			fp.FPt = at("FPt", fp.transform, new Vector3(0, 0.5f, 20.5f)).transform;
			// Pos0 sits left of the runway's centre line at z 16, under an ItemGrowPos holder.
			at("Pos0", Make("ItemGrowPos", lv).transform, new Vector3(-1.2f, 0.5f, 16));
			// These calls come after Floor and ActiveObjects exist: BuildDevices looks Floor up by
			// name to tag it, and both methods put their devices under this level's ActiveObjects.
			if (n == 3) BuildDevices(lv, act);
			if (n == 6) BuildMovers(lv, act);
		}
		ResetManager rm = Make("ResetManager", null).AddComponent<ResetManager>();
		Make("sky", null, typeof(MeshRenderer));
		// The item LevelInitialize may grow at an ItemGrowPos child: a template under an inactive holder.
		GameObject prefabs = Make("Prefabs", null);
		// The template is a trigger sphere with AddBall; its holder is switched off right away, so
		// the template stays inactive.
		GameObject item = Make("Item", prefabs.transform, typeof(SphereCollider), typeof(AddBall));
		item.GetComponent<SphereCollider>().isTrigger = true;
		prefabs.SetActive(false);

		// The player ball, its spinning mesh and ground probe (inside the ball, near its bottom), the camera, input.
		BallMove bm = PlayerBall(null, Vector3.zero, null, Vector3.zero);
		GameObject ball = bm.gameObject;
		bm.MainCam.gameObject.AddComponent<CamProtect>().Target = ball.transform;
		// Both calls run after every level exists: WireMovers looks up Level6 objects, and
		// WireDevices adds parts to the ball only when GlobalData.NextLoadedLevel is 3.
		WireMovers(ball.transform);
		WireDevices(ball.transform);

		// Managers and sounds (one AudioSource per AudioType).
		LevelGameManager lgm = Make("LevelGameManager", null).AddComponent<LevelGameManager>();
		// The ball and the game manager reference each other, and the manager also gets the reset
		// manager.
		bm.BGM = lgm;
		lgm.Player = bm;
		lgm.rm = rm;
		Make("LevelInitialize", null).AddComponent<LevelInitialize>().Item = item;
		Make("TutorialManager", null, typeof(TutorialManager));
		AudioController audio = Make("AudioController", null).AddComponent<AudioController>();
		// Fills audioSources by index from 0 to AudioCount-1, naming each child by casting the
		// index to AudioType; the array is not created here, so it must already have AudioCount
		// slots.
		for (int i = 0; i < AudioController.AudioCount; i++)
			audio.audioSources[i] = Make(((AudioType)i).ToString(), audio.transform).AddComponent<AudioSource>();

		// UI: the menu manager and the in-game HUD.
		Transform ui = Make("UIRoot", null, typeof(UIRoot)).transform;
		LevelGameMenuManager mm = ui.gameObject.AddComponent<LevelGameMenuManager>();
		lgm.LGmenumanager = mm;
		InGameMenu igm = (InGameMenu)page("InGameMenu", ui, typeof(InGameMenu));
		mm.igm = igm;
		Transform t = igm.transform;
		igm.lifenumber = Label("LifeNumber", t);
		igm.UsedTimeMinute = Label("Minute", t); igm.UsedTimeSecond = Label("Second", t); igm.UsedTimeAfterDot = Label("AfterDot", t);
		igm.StarZone = Make("StarZone", t).transform;
		igm.StarZone.gameObject.AddComponent<NowStars>().Stars = sprites("Star", igm.StarZone, 5);
		igm.CountDownTimeBar = bar("CountDownTimeBar", t, typeof(CountDownTimeBar)).transform;
		// Both hints use the same setup: LeftMax of -200 and a child label named after the hint.
		Func<string, CheckPointHint> hint = name => { CheckPointHint h = Make(name, t).AddComponent<CheckPointHint>(); h.LeftMax = -200; Label("Label", h.transform, name); return h; };
		igm.checkPointHint = hint("CheckPointHint");
		igm.FinishNAHint = hint("FinishNAHint");
		AddBallHint abh = Make("AddBallHint", t).AddComponent<AddBallHint>();
		abh.AddOp = Label("AddOp", abh.transform, "+"); abh.addnum = Label("AddNum", abh.transform); abh.Ball = Make("Ball", abh.transform).AddComponent<UISprite>();
		igm.addballhint = abh;
		igm.AddFiveUsed = Make("AddFiveUsed", t, typeof(TweenPosition), typeof(TweenAlpha));
		igm.Moved = Make("Moved", t, typeof(TweenPosition), typeof(TweenAlpha));

		// Pages, hidden until shown.
		PauseMenu pm = (PauseMenu)page("PauseMenu", ui, typeof(PauseMenu));
		pm.MissionNumber = Label("MissionNumber", pm.transform); pm.FreeCardNumber = Label("FreeCardNumber", pm.transform);
		pm.FreeCardButton = button("FreeCardButton", pm.transform); pm.RestartButton = button("RestartButton", pm.transform);
		FinishMenu fm = (FinishMenu)page("FinishMenu", ui, typeof(FinishMenu));
		fm.LevelNum = Label("LevelNum", fm.transform); fm.CurrentTimeLabel = Label("CurrentTime", fm.transform); fm.BestTimeLabel = Label("BestTime", fm.transform);
		fm.NextLevelButton = button("NextLevelButton", fm.transform); fm.RestartButton = button("RestartButton", fm.transform);
		fm.TimeLabels = labels("Time", fm.transform, 5);
		fm.stars = sprites("Star", fm.transform, 5);
		// The star settle bar is made through the same bar helper and gets a link back to its
		// finish menu.
		fm.ss = (StarSettle)bar("StarSettle", fm.transform, typeof(StarSettle));
		fm.ss.fm = fm; fm.ss.fillspeed = 1;
		fm.ss.BestBar = Make("BestBar", fm.ss.transform).AddComponent<UIProgressBar>();
		GameOverMenu gom = (GameOverMenu)page("GameOverMenu", ui, typeof(GameOverMenu));
		gom.CurrentTimeLabel = Label("CurrentTime", gom.transform); gom.BestTimeLabel = Label("BestTime", gom.transform); gom.NowLevel = Label("NowLevel", gom.transform);
		NoBall nb = (NoBall)page("NoBall", ui, typeof(NoBall));
		nb.FreeCardNum = Label("FreeCardNum", nb.transform); nb.AddFiveNum = Label("AddFiveNum", nb.transform);
		nb.VideoRewardGroup = Make("VideoReward", nb.transform);
		nb.VideoRewardButton = Make("VideoButton", nb.VideoRewardGroup.transform).AddComponent<UIButton>();
		Make("Sprite", nb.VideoRewardButton.transform, typeof(UISprite));
		TimeLadderPage tlp = (TimeLadderPage)page("TimeLadderPage", ui, typeof(TimeLadderPage));
		tlp.TimeDisplay = labels("Time", tlp.transform, 5); tlp.Stars = sprites("Star", tlp.transform, 5);
		tlp.MissionNum = Label("MissionNum", tlp.transform); tlp.CardNum = Label("CardNum", tlp.transform);
		tlp.mBar = Make("BestBar", tlp.transform).AddComponent<UIProgressBar>();
		BigSaleMenu bsm = (BigSaleMenu)page("BigSaleMenu", ui, typeof(BigSaleMenu));
		bsm.CountDownText = Label("CountDown", bsm.transform); bsm.BuyButton = button("BuyButton", bsm.transform);
		bsm.ADFree = Make("ADFree", bsm.transform).AddComponent<UISprite>();
		mm.pm = pm; mm.fm = fm; mm.gom = gom; mm.nbm = nb; mm.tlp = tlp; mm.bsm = bsm;
		mm.igtuto = (TutorialInGame)page("TutorialInGame", ui, typeof(TutorialInGame));
		mm.gafm = (GiftAddFiveMenu)page("GiftAddFive", ui, typeof(GiftAddFiveMenu));
		mm.slideHand = Make("SlideHand", ui, typeof(UISprite));
		Label("Title", mm.slideHand.transform, "SlideHand");
		// Every page except the in-game menu is switched off; slideHand is a GameObject, so its
		// transform is used as the Component in the list.
		foreach (Component c in new Component[] { pm, fm, gom, nb, tlp, bsm, mm.igtuto, mm.gafm, mm.slideHand.transform }) c.gameObject.SetActive(false);

		// In-game pop-ups, hidden until popped.
		InGamePopUps pops = Make("PopUps", ui).AddComponent<InGamePopUps>();
		pops.nc = (NoCard)page("NoCard", pops.transform, typeof(NoCard));
		pops.cu = (CardUsing)page("CardUsing", pops.transform, typeof(CardUsing));
		pops.mr = (MiniReward)page("MiniReward", pops.transform, typeof(MiniReward));
		pops.ch = (CardHint)page("CardHint", pops.transform, typeof(CardHint));
		pops.ch.CardNum = Label("CardNum", pops.ch.transform);
		pops.rt = (Rate)page("Rate", pops.transform, typeof(Rate));
		pops.naf = (NoAddFive)page("NoAddFive", pops.transform, typeof(NoAddFive));
		pops.naf.DiamondNum = Label("DiamondNum", pops.naf.transform);
		// Enumerating a Transform walks its direct children, so all six pop-ups are switched off.
		foreach (Transform p in pops.transform) p.gameObject.SetActive(false);

		// Counts of add-fives, cards and diamonds; the fake loading bar over the level start (destroyed when full).
		PlayerDataDisplay pdd = Make("PlayerDataDisplay", ui).AddComponent<PlayerDataDisplay>();
		pdd.PlayerAddFive = Label("AddFive", pdd.transform); pdd.PlayerCards = Label("Cards", pdd.transform); pdd.PlayerDiamond = Label("Diamond", pdd.transform);
		GameObject loading = Make("FakeLoading", ui);
		FakeProgressBar fake = (FakeProgressBar)bar("ProgressBar", loading.transform, typeof(FakeProgressBar));
		// This points at the holder rather than the bar, so destroying it also removes the bar and
		// its tips label.
		fake.NeedDestroyObj = loading;
		fake.Tips = Label("Tips", fake.transform);
	}
}
