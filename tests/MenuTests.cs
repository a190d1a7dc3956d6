/*
 * Drives the main-menu scene through xUnit facts. Each fact calls Open to reset the frame loop
 * and, by default, PlayerPrefs. It can seed saved data before the scene is built, then runs 0.2
 * seconds of frames. After that it calls MenuGame methods or named scene actions. It checks saved
 * values, page flags, text fields and printed console lines. Private members are read by name
 * through MenuScene.Get, and pages are indexed by number in scene.pages.
 */
using System;
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Each test builds the menu scene as the example does, drives it with the stand-in's frame loop and
// reads the saved data, the screen and what the stand-ins printed.
public class MenuTests {
	/// <summary>
	/// Holds all console output for this instance. Printed scans all of it, so counts keep growing
	/// across every Open call within one fact.
	/// </summary>
	readonly StringWriter output = new StringWriter ();
	MenuScene scene;
	MenuGame menu;

	public MenuTests () {
		// Set in the constructor so that start-up output from Open is captured too. xUnit builds a
		// new instance for each fact, so each fact starts with an empty log.
		Console.SetOut (output);
	}

	/// <summary>
	/// Order matters. The loop is cleared and data optionally wiped, then the before hook seeds
	/// data so that start-up code can read it. Only then is the scene built and run. Pass fresh:
	/// false to reopen on the same saved data.
	/// </summary>
	void Open (Action before = null, bool fresh = true) {
		FrameLoop.Clear ();
		if (fresh) {
			PlayerPrefs.DeleteAll ();
		}
		// Seeding after Open would be too late for anything the menu reads while starting.
		before?.Invoke ();
		scene = new MenuScene ();
		FrameLoop.Run (0.2f);
		// Read only after the scene has been built and run.
		menu = MenuGame.Instance;
	}

	static string Data (int section, string key) {
		return SavingManager.getData (section, key);
	}

	static string Shown (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	/// <summary>
	/// Looks fields up by string name, so a renamed field is not caught by the compiler.
	/// </summary>
	T Field<T> (string name) {
		return MenuScene.Get<T> (menu, name);
	}

	bool Page (int page) {
		return scene.pages[page].enabled;
	}

	static bool MapShown () {
		return MenuScene.Get<GameObject> (MapsManager.Instance, "worldMap").activeSelf;
	}

	/// <summary>
	/// Counts lines that begin with start. A line counts once however often the text appears in it.
	/// </summary>
	int Printed (string start) {
		return output.ToString ().Split ('\n').Count (l => l.StartsWith (start));
	}

	static Button MenuButton () {
		return MenuScene.Get<GameObject> (SubscriptionManagers.Instance, "obj_video").GetComponentInChildren<Button> ();
	}

	[Fact]
	public void FirstStartOpensPage2WithSettingsLanguageSignInAndLockedButtons () {
		// Music volume is seeded to 0.25, while sound volume keeps 1, as asserted below.
		Open (() => SavingManager.setDecData (0, "vol_msc", "0.25"));
		Assert.True (Page (2));
		Assert.False (Page (33));
		Assert.Equal (0.25f, Field<Slider> ("volume_music").value);
		Assert.Equal (1f, Field<Slider> ("volume_sound").value);
		Assert.Equal ("Get unbreakable", Shown ("unbreak_lang"));
		Assert.Equal ("1", SavingManager.getDecData (0, "gp_log"));
		Assert.True (Field<GameObject> ("obj_vip").activeSelf);
		Assert.True (Field<GameObject> ("obj_start").activeSelf);
		Assert.False (MenuButton ().interactable);
		// Opening the VIP page alone, with no completed purchase, is expected to make the button
		// interactable.
		menu.buyVip ();
		Assert.True (MenuButton ().interactable);
		// The second check, after reopening without a wipe, expects no further notification lines.
		Assert.Equal (7, Printed ("notification"));

		Open (fresh: false);
		Assert.True (MenuButton ().interactable);
		Assert.Equal (7, Printed ("notification"));
	}

	[Fact]
	public void BackFromALevelOpensTheMapWithTheNewLevelOrTheGoals () {
		// The seeds model a return from level 4 with crtv4, crtv5 and pl_buy3 set. Page 4 should
		// show level 5, clear lvl_new and mark both offers as taken, so they are hidden.
		Open (() => {
			FrameLoop.Run (21);
			SavingManager.setData (7, "time", "40");
			SavingManager.setData (6, "lvl_new", "1");
			SavingManager.setData (1, "level", "4");
			SavingManager.setData (1, "crtv4", "1");
			SavingManager.setData (1, "crtv5", "1");
			SavingManager.setData (6, "pl_buy3", "1");
		});
		Assert.True (Page (4));
		Assert.False (Page (2));
		Assert.Equal ("5", Shown ("level_text"));
		Assert.Equal ("0", Data (6, "lvl_new"));
		Assert.False (Field<GameObject> ("obj_start").activeSelf);
		Assert.Equal ("2", Data (6, "start_buy"));
		Assert.False (Field<GameObject> ("obj_vip").activeSelf);
		Assert.Equal ("1", Data (6, "vip_buy"));

		// Without lvl_new, time 40 alone still opens page 4, checked here through the goal text
		// 12/30.
		Open (() => {
			SavingManager.setData (7, "time", "40");
			SavingManager.setData (1, "all_mdl", "12");
		});
		Assert.True (Page (4));
		Assert.Equal ("12/30", Shown ("goal all_mdl"));
	}

	[Fact]
	public void FirstGameLoadsLevel00LaterOnesOpenTheMap () {
		// A pl_ball1 of 5 is expected to move to pl_ball2 while pl_ball1 becomes 27. The first
		// flag is also set when level_00 loads.
		Open (() => SavingManager.setData (6, "pl_ball1", "5"));
		menu.start_game ();
		Assert.Equal (1, Printed ("load scene: level_00"));
		Assert.Equal ("27", Data (6, "pl_ball1"));
		Assert.Equal ("5", Data (6, "pl_ball2"));
		Assert.Equal ("1", SavingManager.getDecData (0, "first"));

		Open ();
		// Set after the fresh Open, time 40 makes start_game switch from page 2 to page 4 with
		// 0/30 goals.
		SavingManager.setData (7, "time", "40");
		menu.start_game ();
		Assert.False (Page (2));
		Assert.True (Page (4));
		Assert.Equal ("0/30", Shown ("goal all_mdl"));
	}

	[Fact]
	public void ShowAndHidePairsOpenAndCloseTheirPageAndTheMap () {
		Open ();
		// Each tuple holds the opening action, the closing action, the page, and whether the world
		// map hides while that page is open. Every closing action must bring the map back.
		var pairs = new (string show, string hide, int page, bool hidesMap)[] {
			("showGoals", "hideGoals", 8, true), ("showUpgrade", "hideUpgrade", 3, true), ("showColor", "hideColor", 1, true),
			("showCart", "hideCart", 6, true), ("buyGold", "hideGold", 7, true), ("buyKey", "hideKey", 43, true),
			("buyExp", "hideExp", 30, false), ("buyVip", "hideVip", 39, true), ("buyStart", "hideStart", 40, true),
			("showCloudSave", "hideCloudSave", 36, false), ("AppQuitWindow", "CancelAppQuit", 35, false),
		};
		foreach (var pair in pairs) {
			// scene.Run takes the target and the method as one space-separated string.
			scene.Run ("MenuGame " + pair.show);
			Assert.True (Page (pair.page), pair.show);
			Assert.Equal (pair.hidesMap, !MapShown ());
			scene.Run ("MenuGame " + pair.hide);
			Assert.False (Page (pair.page), pair.hide);
			Assert.True (MapShown ());
		}
		// Buying a colour stacks page 32 over page 1, and hiding it returns to page 1.
		menu.showColor ();
		menu.buyColor ();
		Assert.True (Page (32) && !Page (1));
		menu.hideColorBuy ();
		Assert.True (Page (1) && !Page (32));
		// Page 31 is switched on directly so that hideUnbreak has something to close.
		CanvSwitch.Instance.switch_page_go_fast (99, 31);
		menu.hideUnbreak ();
		Assert.False (Page (31));
	}

	[Fact]
	public void GoldAndKeyPacksAddTheirAmountAndRefreshTheUpgradePopup () {
		Open ();
		menu.buyGold ();
		menu.setupEventPurchaseIndicator ();
		// Completes the third gold pack. The text first shows the gain, 12000 as "+12 000", and
		// after one second of frames it shows the grouped total.
		menu.buyGld3 ();
		Assert.Equal ("12000", Data (1, "gold"));
		Assert.Equal ("+12 000", Shown ("gold_scores"));
		Assert.False (Page (7) || Page (37));
		Assert.True (MapShown ());
		FrameLoop.Run (1);
		Assert.Equal ("12 000", Shown ("gold_scores"));

		// The price 15000 is shown as "15 000". Holding only 15 keys, the buy button is expected
		// to stay disabled.
		SavingManager.setData (1, "pop_c", "15000");
		menu.buyKeyPopup ();
		menu.setupEventPurchaseIndicator ();
		menu.buyKey2 ();
		Assert.Equal ("15", Data (1, "keys"));
		Assert.Equal ("+15", Shown ("KeyText"));
		Assert.Equal ("15 000", Shown ("cost_text"));
		Assert.False (MenuScene.Get<Button> (UpgradePopup.Instance, "buy").interactable);
		Assert.False (Page (43));
	}

	[Fact]
	public void VipAndStartPackGrantTheirGoods () {
		Open ();
		menu.buyVip ();
		menu.setupEventPurchaseIndicator ();
		// Completing VIP sets valueSubscription to 1, sets five ownership flags, turns unbreakable
		// on and adds 1000 gold. The 10 keys arrive only after 1.3 s of frames.
		menu.buyVipAction ();
		Assert.Equal (1, SubscriptionManagers.valueSubscription);
		Assert.Equal (new[] { "1", "1", "1", "1", "1" }, new[] { Data (6, "vip_buy"), Data (1, "crtv4"), Data (1, "crtv5"), Data (6, "pl_buy3"), Data (4, "x_buy") });
		Assert.Equal ("Unbreakable: on", Shown ("unbreak_lang"));
		Assert.Equal ("1000", Data (1, "gold"));
		Assert.False (Page (39) || Page (37));
		Assert.Equal ("0", Data (1, "keys"));
		FrameLoop.Run (1.3f);
		Assert.Equal ("10", Data (1, "keys"));

		menu.buyStart ();
		menu.setupEventPurchaseIndicator ();
		// The start pack adds another 1000 gold, giving 2000, and hides its offer.
		menu.buyStartAction ();
		Assert.Equal ("1", Data (6, "start_buy"));
		Assert.Equal ("2000", Data (1, "gold"));
		Assert.False (Field<GameObject> ("obj_start").activeSelf);
		Assert.False (Page (40));
	}

	[Fact]
	public void ColorExperienceAndUnbreakableGrantTheirGoods () {
		Open ();
		menu.showColor ();
		menu.buyColor ();
		menu.setupEventPurchaseIndicator ();
		// Buying a colour sets pl_ball1 to 4 and pl_buy3 to 1, and returns to page 1.
		menu.buyColorAction ();
		Assert.Equal ("4", Data (6, "pl_ball1"));
		Assert.Equal ("1", Data (6, "pl_buy3"));
		Assert.True (Page (1) && !Page (32));

		// A price of 700 must appear in cost_text once experience is bought.
		SavingManager.setData (1, "pop_c", "700");
		menu.buyExpPopup ();
		menu.setupEventPurchaseIndicator ();
		menu.buyExpAction ();
		Assert.Equal ("1", Data (1, "crtv4"));
		Assert.Equal ("1", Data (6, "imp_buy"));
		Assert.Equal ("700", Shown ("cost_text"));
		Assert.False (Page (30));

		// Unbreakable is completed without opening its page first.
		menu.setupEventPurchaseIndicator ();
		menu.buyUnbreakAction ();
		Assert.Equal ("1", Data (1, "crtv5"));
		Assert.Equal ("Unbreakable: on", Shown ("unbreak_lang"));
		Assert.False (Page (37));
	}

	[Fact]
	public void RestoreGathersWhatWasRestoredAndDuplicateTransactionsGrant () {
		Open ();
		menu.setupEventRestoreIndicator ();
		// In restore mode a restored colour leaves pl_ball1 at 0, unlike a purchase, which sets it
		// to 4.
		menu.buyVipAction ();
		menu.buyColorAction ();
		Assert.Equal ("0", Data (6, "pl_ball1"));
		menu.restoreCompleted (true);
		// A header line comes first, then each restored name quoted and followed by a space, in
		// restore order.
		Assert.Equal ("Purchases restored:\n'VIP' 'Color ball' ", Shown ("info"));
		Assert.Equal ("1", SavingManager.getDecData (0, "restored"));
		menu.restoreCompleted (false);
		Assert.Equal ("No purchases could be restored.", Shown ("info"));

		Open ();
		menu.setupEventPurchaseIndicator ();
		// UserCancelled grants nothing, while DuplicateTransaction grants crtv4 as a success
		// would. Both close page 37.
		menu.failPurchaseExp (new Product (), PurchaseFailureReason.UserCancelled);
		Assert.False (Page (37));
		Assert.Equal ("0", Data (1, "crtv4"));
		menu.setupEventPurchaseIndicator ();
		menu.failPurchaseExp (new Product (), PurchaseFailureReason.DuplicateTransaction);
		Assert.Equal ("1", Data (1, "crtv4"));
		Assert.False (Page (37));
	}

	[Fact]
	public void UnbreakableTogglesOnlyForAPlayerWhoHasIt () {
		Open ();
		// Without crtv5 the toggle writes no key. With it, each call flips isUnbreakDisabled
		// between 1 and 0 and updates the label.
		menu.buyUnbreak ();
		Assert.False (PlayerPrefs.HasKey ("isUnbreakDisabled"));
		SavingManager.setData (1, "crtv5", "1");
		menu.buyUnbreak ();
		Assert.Equal (1, PlayerPrefs.GetInt ("isUnbreakDisabled"));
		Assert.Equal ("Unbreakable: off", Shown ("unbreak_lang"));
		menu.buyUnbreak ();
		Assert.Equal (0, PlayerPrefs.GetInt ("isUnbreakDisabled"));
		Assert.Equal ("Unbreakable: on", Shown ("unbreak_lang"));
	}

	[Fact]
	public void StoredVipIsCancelledWhenTheStoreAnswersUnpaid () {
		Open (() => {
			// A subscription value of 1 with every flag set models a stored VIP. After start it is
			// expected to become 2, with all flags and pl_ball1 reset to 0 and unbreakable off.
			SubscriptionManagers.valueSubscription = 1;
			foreach (var (section, key) in new[] { (1, "crtv4"), (1, "crtv5"), (6, "pl_buy3"), (6, "vip_buy"), (6, "imp_buy"), (6, "ad_buy") }) {
				SavingManager.setData (section, key, "1");
			}
			SavingManager.setData (6, "pl_ball1", "4");
		});
		Assert.Equal (2, SubscriptionManagers.valueSubscription);
		Assert.All (new[] { Data (1, "crtv4"), Data (1, "crtv5"), Data (6, "pl_buy3"), Data (6, "vip_buy"), Data (6, "imp_buy"), Data (6, "ad_buy"), Data (6, "pl_ball1") },
			v => Assert.Equal ("0", v));
		Assert.Equal (1, PlayerPrefs.GetInt ("isUnbreakDisabled"));
		Assert.Equal ("Get unbreakable", Shown ("unbreak_lang"));

		// With crtv4 alone and no subscription, the value stays 0 and the flag is kept.
		Open (() => SavingManager.setData (1, "crtv4", "1"));
		Assert.Equal (0, SubscriptionManagers.valueSubscription);
		Assert.Equal ("1", Data (1, "crtv4"));
	}

	[Fact]
	public void DailyBonusPaysEachPassedDayOnceAndVipDaysOffline () {
		Open ();
		// The first entry is "0" and the next three are local-time strings: two an hour ago and
		// one tomorrow.
		string past = DateTime.Now.AddHours (-1).ToString (), future = DateTime.Now.AddDays (1).ToString ();
		PlayerPrefsX.SetStringArray ("daytimeNotifi", new[] { "0", past, past, future });
		SubscriptionManagers.valueSubscription = 1;
		// Started two days and an hour ago, so two whole VIP days have passed.
		SubscriptionManagers.timeSubscription_add = DateTime.Now.AddDays (-2).AddHours (-1).ToString ();
		menu.dayBonus ();
		// Days 1 and 2: 120 + 140 gold and 2 keys; two VIP days: 600 gold and 6 keys.
		Assert.True (Page (42));
		Assert.Equal ("+860", Shown ("dayBonusText"));
		Assert.Equal ("+8", Shown ("dayBonusKeyText"));
		// The bonus is saved after 3.1 s of frames, by which time page 42 has closed.
		FrameLoop.Run (3.1f);
		Assert.Equal ("860", Data (1, "gold"));
		Assert.Equal ("8", Data (1, "keys"));
		Assert.False (Page (42));

		// A second call pays nothing and shows the VIP offer on page 39 instead.
		menu.dayBonus ();
		Assert.Equal ("860", Data (1, "gold"));
		Assert.True (Page (39));
		// Once seen, the offer rests for ten opens.
		menu.hideVip ();
		menu.dayBonus ();
		Assert.False (Page (39));
	}

	[Fact]
	public void SettingsAreMarkedAppliedAndSaved () {
		Open ();
		// Quality 1, vision 0, control 2 and music 0.3 must change the live settings and be saved
		// in section 0.
		menu.setQuality ("1");
		menu.setVision ("0");
		menu.setControl2 ();
		scene.Run ("volume music 0.3");
		Assert.Equal (1, QualitySettings.GetQualityLevel ());
		Assert.Equal (ShadowQuality.Disable, QualitySettings.shadows);
		Assert.Equal (new[] { "1", "0", "2", "0.3" }, new[] { "quality", "shadows", "control", "vol_msc" }.Select (k => SavingManager.getDecData (0, k)));
		// Single demands exactly one active object per settings group, and its name must match the
		// saved value.
		Assert.Equal (new[] { "1", "0", "2" }, new[] { "lighting", "visibility", "control" }
			.Select (g => MenuScene.Get<GameObject[]> (SettingsSelection.Instance, g).Single (o => o.activeSelf).name));
		Assert.Equal (0.3f, MenuScene.Get<AudioSource> (AudioManager.Instance, "music").volume);
	}

	[Fact]
	public void LowFrameRateMeasuredInALevelLowersTheSettings () {
		Open (() => {
			// An FPSCounter on an object named level runs one second at 30 fps before the menu is
			// built. Clear then drops it from the loop.
			new GameObject ("level").AddComponent<FPSCounter> ();
			FrameLoop.Run (1, 1 / 30f);
			FrameLoop.Clear ();
			MenuInGame.numberFPS = 1;
		});
		// Reset because this static would otherwise carry over into other facts.
		MenuInGame.numberFPS = 0;
		// The measured 30 fps is expected to drop quality and shadows to 0 and store an fps key.
		Assert.Equal ("0", SavingManager.getDecData (0, "quality"));
		Assert.Equal ("0", SavingManager.getDecData (0, "shadows"));
		Assert.Equal (0, QualitySettings.GetQualityLevel ());
		Assert.True (PlayerPrefs.HasKey ("fps"));
	}

	[Fact]
	public void LoadOpensTheLevelByItsNumber () {
		Open (() => SavingManager.setData (6, "pl_ball1", "5"));
		// Level numbers are padded to two digits in the scene name, so 3 becomes level_03. Of
		// these calls, only load(0) moves pl_ball1 to pl_ball2 and sets it to 27.
		menu.load (3);
		menu.load (12);
		Assert.Equal (1, Printed ("load scene: level_03"));
		Assert.Equal (1, Printed ("load scene: level_12"));
		Assert.Equal ("5", Data (6, "pl_ball1"));
		menu.load (0);
		Assert.Equal ("27", Data (6, "pl_ball1"));
		Assert.Equal ("5", Data (6, "pl_ball2"));
	}

	[Fact]
	public void FollowUsRewardsOnceAndOpensThePage () {
		Open ();
		// The first follow opens the page, pays 500 gold and hides followUsEng_text. Later follows
		// in either language pay nothing.
		menu.openFollowUsEng ();
		Assert.Equal (1, Printed ("open: https://www.facebook.com/1000000000000000"));
		Assert.Equal ("500", Data (1, "gold"));
		Assert.False (Field<GameObject> ("followUsEng_text").activeSelf);
		menu.openFollowUsRus ();
		menu.openFollowUsEng ();
		Assert.Equal ("500", Data (1, "gold"));
	}

	[Fact]
	public void GameReviewOpensTheStoreOrTheMailAndLogsTheRating () {
		Open ();
		// A rating of 5 opens the store. A bad rating of 4 opens no mail, but 2 does. Every rating
		// is logged as an event, in call order.
		menu.setGameReviewGood (5);
		Assert.Equal (1, Printed ("open: market://details?id="));
		menu.setGameReviewBad (4);
		Assert.Equal (0, Printed ("open: mailto:"));
		menu.setGameReviewBad (2);
		Assert.Equal (1, Printed ("open: mailto:feedback@studio.example?subject="));
		Assert.Equal (new[] { "event: fb_mobile_rate 5", "event: fb_mobile_rate 4", "event: fb_mobile_rate 2" },
			output.ToString ().Split ('\n').Where (l => l.StartsWith ("event: fb_mobile_rate")).Select (l => l.TrimEnd ()));
	}

	[Fact]
	public void EscapeOpensTheQuitWindowWhichCancelsOrQuits () {
		Open ();
		MeshCollider blockInput = Field<MeshCollider> ("blockInput");
		// Turned off first so the fact can see Escape enable it and CancelAppQuit disable it
		// again.
		blockInput.enabled = false;
		FrameLoop.Press (KeyCode.Escape);
		Assert.True (Page (35));
		Assert.True (blockInput.enabled);
		menu.CancelAppQuit ();
		Assert.False (Page (35));
		Assert.False (blockInput.enabled);

		FrameLoop.Press (KeyCode.Escape);
		// Quitting stops the loop. The saved file must still hold the gp_log entry written at
		// first start.
		menu.AppQuit ();
		Assert.True (FrameLoop.stopped);
		Assert.Contains ("dec_0_gp_log", File.ReadAllText ("playerprefs.txt"));
	}

	[Fact]
	public void RewardedVideoButtonFollowsTheAdAndTheTimer () {
		Open ();
		Button video = Field<Button> ("but_video");
		GameObject checkpoint = MenuScene.Get<ButtonAdsCheckpoint> ().gameObject;
		Assert.True (video.gameObject.activeSelf);
		// After an ad the button is disabled for a countdown: 10.5 s in it shows 20, and after 20
		// s more it is enabled again.
		menu.adsFinishMainMenu ();
		Assert.False (video.interactable);
		FrameLoop.Run (10.5f);
		Assert.Equal ("20", Shown ("timer_secords"));
		FrameLoop.Run (20);
		Assert.True (video.interactable);

		// With no ad types ready, the video button hides and the checkpoint button shows. On page
		// 4 the checkpoint is hidden or its image disabled until rewarded video is ready again.
		Appodeal.initializedTypes = 0;
		FrameLoop.Run (0);
		Assert.False (video.gameObject.activeSelf);
		Assert.True (checkpoint.activeSelf);
		CanvSwitch.Instance.switch_page_go_fast (99, 4);
		FrameLoop.Run (0);
		Assert.False (checkpoint.activeSelf && checkpoint.GetComponent<Image> ().enabled);
		Appodeal.initializedTypes = Appodeal.REWARDED_VIDEO;
		FrameLoop.Run (0);
		Assert.True (checkpoint.activeSelf && checkpoint.GetComponent<Image> ().enabled);
	}

	[Fact]
	public void KeysShowSeparatedAndTheNewTotalDuringTheAnimation () {
		// Keys are grouped in threes with spaces. After updateKeyGet the old total stays for half
		// a second, and the new one shows by one second. The animator turns off after 1.6 s more.
		Open (() => SavingManager.setData (1, "keys", "1234567"));
		Assert.Equal ("1 234 567", Shown ("KeyText"));
		SavingManager.setData (1, "keys", "1234600");
		KeyText.Instance.updateKeyGet ();
		FrameLoop.Run (0.5f);
		Assert.Equal ("1 234 567", Shown ("KeyText"));
		FrameLoop.Run (0.5f);
		Assert.Equal ("1 234 600", Shown ("KeyText"));
		Assert.True (KeyText.Instance.anim.enabled);
		FrameLoop.Run (1.6f);
		Assert.False (KeyText.Instance.anim.enabled);
	}

	[Fact]
	public void DevNoteGivesGoldAndAStoredPriceIsTrackedOnce () {
		Open ();
		// dev_note adds 1000 gold. A stored price and currency are then tracked once over the next
		// frames, and localizedPrice is cleared to 0.
		menu.dev_note ();
		Assert.Equal ("1000", Data (1, "gold"));
		PlayerPrefs.SetFloat ("localizedPrice", 0.99f);
		PlayerPrefs.SetString ("isoCurrencyCode", "USD");
		FrameLoop.Run (0.1f);
		Assert.Equal (1, Printed ("purchase tracked: "));
		Assert.Equal (0, PlayerPrefs.GetFloat ("localizedPrice"));
	}
}
