/*
 * Runs the main menu scene. Start restores the volume sliders, highlights the free-trial offers,
 * picks the language, decides whether the VIP and start offers stay visible, schedules a week of
 * reminder notifications once, and lowers graphics settings after a one-time FPS measurement. Most
 * button handlers follow one pattern: setupEvent(false) blocks input, setupEventDelay turns it
 * back on 0.6 s later, a sound plays, and CanvSwitch moves between pages, with page 99 as the page
 * most panels open from and close back to. Purchase handlers write ownership flags and currency
 * through SavingManager. The isInitialPurchase field separates live purchases, which close the
 * panel and stop the purchase indicator, from restores, which set the flags that restoreCompleted
 * turns into a list of restored items. Day bonuses are paid from the notification times that
 * daytimeNotifi stores in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using JsonFx.Json;
using UnityEngine.Networking;
using AppodealAds.Unity.Api;
using UnityEngine.Analytics;
using System.Diagnostics;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Purchasing;
using Facebook.Unity;
using Assets.SimpleAndroidNotifications;

/// <summary>
/// Awake stores the component in the static Instance, so other scripts reach the menu through that
/// property; a later Awake on another instance would replace it.
/// </summary>
public class MenuGame : MonoBehaviour {
	private string level_name;
	/// <summary>
	/// Start fills these sliders from the saved "vol_snd" and "vol_msc" strings, and
	/// changeVolumeSound/changeVolumeMusic write them back.
	/// </summary>
	[SerializeField] Slider volume_sound, volume_music;
	[SerializeField] GameObject eventSystem;
	[SerializeField] GameObject player_enemy_color;

	[SerializeField] GameObject followUsEng_text;
	[SerializeField] GameObject followUsRus_text;
	[SerializeField] GameObject restoreButton, iCloudInfo;

	/// <summary>
	/// This collider is enabled while menu input is blocked; setupEvent, setupEventDelayAction and
	/// setupEventBlockInput always set it to the opposite of the interactive state.
	/// </summary>
	[SerializeField] MeshCollider blockInput;
	[SerializeField] GameObject try_for_free, try_for_free_upg;
	/// <summary>
	/// Cached in Awake from the two try-for-free objects, so the hide methods can fire their "hide"
	/// trigger without another lookup.
	/// </summary>
	Animator try_for_free_anim, try_for_free_upg_anim;
	[SerializeField] RuntimeAnimatorController animContHighlight;
	/// <summary>
	/// Start saves the buttons' own controllers here just before it swaps in animContHighlight, so
	/// hideTryForFree and hideTryForFreeUpg can put them back.
	/// </summary>
	RuntimeAnimatorController animContNormal, animContNormalUpg;
	[SerializeField] Animator but_improve, but_upgrade;

	[SerializeField] LangText unbreak_lang;

	[SerializeField] Button but_video, but_quitMenu;
	/// <summary>
	/// Spacing in hours between reminder notifications: in daytimeNotifi, notification i fires
	/// after notif_hours * i hours plus the night shift.
	/// </summary>
	double notif_hours = 24;

	[SerializeField] Animator but_video_anim;
	[SerializeField] ButtonTimer  timer_secords;

	[SerializeField] GameObject obj_vip, obj_start, obj_arrowpSubscription;
	[SerializeField] Text text_vip_money, text_vip_exp, text_vip_unbreak, text_vip_color, text_vip_key;
	[SerializeField] Text text_start_money, text_start_exp;
	[SerializeField] Text text_money1, text_money2, text_key3, text_exp, text_unbreak, text_color, dayBonusText, dayBonusKeyText;

	/// <summary>
	/// isInitialPurchase is set only by setupEventPurchaseIndicator. The other flags are set on the
	/// restore path of each purchase action and read by restoreCompleted. In this multi-declarator
	/// the initializer applies only to the last name, but bool fields default to false anyway.
	/// </summary>
	bool isInitialPurchase, isColorPurchase, isUnbreakPurchase, isExpPurchase, isVipPurchase, isStartPurchase = false;
	/// <summary>
	/// These record whether a shop panel was opened from a popup (the *Popup methods) or from the
	/// menu. The hide methods use this to decide whether to bring the world map back, and the
	/// purchase actions use it to decide whether to refresh UpgradePopup.
	/// </summary>
	bool isWatchPopup, isGldBuyPopup, isExpBuyPopup;

	/// <summary>
	/// AppQuitWindow saves the event system and blocker state in boolEvent and boolBlockImg, and
	/// CancelAppQuit restores them. isQuit stops Escape from reopening the quit window while it is
	/// open.
	/// </summary>
	bool boolEvent, boolBlockImg, isQuit;
	bool isKeyBuyPopup = false;
	/// <summary>
	/// Read and reset by OpenFacebookPageIos one second after it tries the app link; while it is
	/// false, the web page is opened as a fallback.
	/// </summary>
	private bool leftApp = false;

	private static string gameReviewEmail = "feedback@studio.example";
	private static string gameUrl = "market://details?id=com.Torlatec.SlopeDown";

	/// <summary>
	/// Amounts that showdayBonus stages here; the delayed hidedayBonus and hidedayBonusKey read
	/// them when they pay out.
	/// </summary>
	int Bonus, Key;

	int numberFPS;

	/// <summary>
	/// daytimeNotifi fills slots 1 to 7 with the scheduled times and saves the whole array under
	/// "daytimeNotifi"; slot 0 keeps its initial value. dayBonus later uses the array length, 8, to
	/// find the last slot, 7.
	/// </summary>
	static string[] daytimeNotifiTime = new string[] { "0", "0", "0", "0", "0", "0", "0", "0" };


	
	public static MenuGame Instance
	{ get; private set; }
	/// <summary>
	/// Keeps the screen from sleeping, caps the frame rate at 60, caches the two animators and
	/// hides the restore button and iCloud info panel. These must be ready before Start and any
	/// button handler run.
	/// </summary>
	void Awake () {
		Instance = this;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;

		try_for_free_anim = try_for_free.GetComponent<Animator>();
		try_for_free_upg_anim = try_for_free_upg.GetComponent<Animator>();
		UnityEngine.Debug.Log("Android Platform");
		restoreButton.SetActive(false);
		iCloudInfo.SetActive(false);
    }

    /// <summary>
    /// Moves from page 33 to 99 at once, then lets start_page choose the real landing page 0.15 s
    /// later.
    /// </summary>
    void Start () {
		CanvSwitch.Instance.switch_page_go_fast (33, 99);
		// The sliders take the stored strings through float.Parse, matching the ToString used by
		// changeVolumeSound and changeVolumeMusic.
		volume_sound.value = float.Parse (SavingManager.getDecData (0, "vol_snd"));
		volume_music.value = float.Parse (SavingManager.getDecData (0, "vol_msc"));
		Invoke ("start_page", 0.15f);

		// Once the follow-us reward has been claimed ("followUs" is no longer "0"), both reward
		// hint texts stay hidden.
		if (SavingManager.getData (6, "followUs") != "0") {
			followUsEng_text.SetActive (false);
			followUsRus_text.SetActive (false);
		}

		// The improve button is highlighted only while "imp_buy" and "freeImp" are both "0" and
		// all_mdl is above 2. For example, all_mdl 3 qualifies and all_mdl 2 does not.
		int all_mdl = intParse.ParseFast (SavingManager.getData (1, "all_mdl"));
		if (SavingManager.getData (6, "imp_buy") == "0" && all_mdl > 2
		    && SavingManager.getData (6, "freeImp") == "0") {
			try_for_free.SetActive (true);
			animContNormal = but_improve.runtimeAnimatorController;
			but_improve.runtimeAnimatorController= animContHighlight;
		}
		// The upgrade highlight needs "freeUpg" at "0", all_mdl above 1, and five flags at "1".
		// The first flag, "x_abil", is read from the store whose index is the number saved in
		// "pl_ball1"; the other four come from store 28.
		if (SavingManager.getData (6, "freeUpg") == "0"
		    && SavingManager.getData (intParse.ParseFast (SavingManager.getData (6, "pl_ball1")), "x_abil") == "1" && all_mdl > 1
		    && SavingManager.getData (28, "x_dr") == "1" && SavingManager.getData (28, "x_sp_rot") == "1"
		    && SavingManager.getData (28, "x_st_sp") == "1" && SavingManager.getData (28, "x_sp_str") == "1") {

			try_for_free_upg.SetActive (true);

			animContNormalUpg = but_upgrade.runtimeAnimatorController;
			but_upgrade.runtimeAnimatorController = animContHighlight;
		}

		// When "crtv5" is "1", the label shows the current state of the PlayerPrefs toggle
		// "isUnbreakDisabled", which buyUnbreak flips.
		if(SavingManager.getData (1, "crtv5") == "1") {
			if (UnityEngine.PlayerPrefs.GetInt ("isUnbreakDisabled") == 1) {
				unbreak_lang.updateString ("Get_unbreakOff");
				unbreak_lang.SetText ();
			} else {
				unbreak_lang.updateString ("Get_unbreakOn");
				unbreak_lang.SetText ();
			}
		}
			
		// On first launch ("first" is 0) the system language is used and sign-in starts at once.
		// Later launches use the saved language and sign in only if "gp_log" is "1".
		if(intParse.ParseFast(SavingManager.getDecData(0, "first")) == 0){ 			//If First Time Non-lang
			LangSelection.Instance.systemLanguage ();
			GameService.Instance.gp_LoginStart ();
		}else{
			LangSelection.Instance.selectedLanguage ();
			if (SavingManager.getDecData (0, "gp_log") == "1") {
				GameService.Instance.gp_LoginStart ();
			}
		}

		// With an active subscription the VIP offer is hidden outright; otherwise
		// verifyVipAvailability decides from the individual ownership flags.
		if (SubscriptionManagers.valueSubscription == 1) {
			obj_vip.SetActive(false);
		} else {
			verifyVipAvailability ();
		}

		// START
		if (SavingManager.getData (6, "start_buy") == "0") { 
			// When the start offer was never bought but "crtv4" is already "1", the offer is
			// hidden and "start_buy" is set to "2". Later launches then take the else branch and
			// hide it without this check.
			if (SavingManager.getData (1, "crtv4") == "1") {
				obj_start.SetActive (false);
				SavingManager.setData (6, "start_buy", "2");
			}
		} else { obj_start.SetActive (false); }


		// Notifications are scheduled only while the PlayerPrefs key is missing, and daytimeNotifi
		// creates that key, so this runs once per install unless the key is deleted.
		if (!PlayerPrefs.HasKey ("daytimeNotifi")) { daytimeNotifi (); }

		// The FPS average is stored under "fps", so the quality downgrade in fpsFinally happens at
		// most once, and only when MenuInGame.numberFPS is 1.
		if (MenuInGame.numberFPS == 1 && !PlayerPrefs.HasKey ("fps")) {
			float fps = FPSCounter.FPSaverage();
			fpsFinally (fps);
			PlayerPrefs.SetFloat ("fps", fps);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Schedules seven notifications, one per notif_hours step. If the first step would land
	/// outside 09:00–21:59, shiftHours moves it forward to the next 9 o'clock hour. The same shift
	/// is added to every step, so with notif_hours at 24 all seven fire at the same clock time.
	/// Each time is also stored for dayBonus.
	/// </summary>
	public void daytimeNotifi () {

		for (int i = 1; i <= 7; i++)
		     {
		          string title;

		          // Uses a separate title for the first notification, one shared title for the
		          // second through sixth, and another for the seventh.
		          if (i == 1) { title = LocalizationSupport.GetString ("allert_head1"); }
		          else if (i > 1 && i < 7) { title = LocalizationSupport.GetString ("allert_head2-6"); }
		          else { title = LocalizationSupport.GetString ("allert_head7"); }

		          double shiftHours = 0;
		          DateTime datetime = DateTime.Now.Add (TimeSpan.FromHours(notif_hours));
		          // Example: called at 22:30, the first step lands at 22:30 the next day, so the
		          // loop adds hours until 09:30. That gives shiftHours = 11, and notification i
		          // fires after 24 * i + 11 hours.
		          if (datetime.Hour > 21 || datetime.Hour < 9) {
		               do {
		                    shiftHours++;
		                    datetime = datetime.AddHours (1);
		               } while (datetime.Hour != 9);
		          }
			     
		          NotificationManager.SendWithAppIcon(TimeSpan.FromHours (notif_hours * i + shiftHours), title, LocalizationSupport.GetString ("allert_body2"),
		                                                 new Color(0, 0.6f, 1), NotificationIcon.Star, false);

		          // The time is stored with DateTime.ToString and read back with DateTime.Parse in
		          // dayBonus, so both rely on the same culture format.
		          daytimeNotifiTime[i] = DateTime.Now.Add(TimeSpan.FromHours(notif_hours * i + shiftHours)).ToString();
		     }
		// The whole array, including slot 0, is saved together, and PlayerPrefs.Save writes it to
		// disk immediately.
		PlayerPrefsX.SetStringArray("daytimeNotifi", daytimeNotifiTime);
		PlayerPrefs.Save ();
	}


	public void refreshStartTimer () {
	}

	public void stopStartMinutesTimer () {
	}

	public void stopStartMinutesTimer2 () {
	}


	/// <summary>
	/// The VIP offer counts as complete when "crtv4", "crtv5" and "pl_buy3" are all "1"; the offer
	/// is then hidden and "vip_buy" is set to "1". Otherwise, the subscription arrow is hidden
	/// after the offer has been clicked once (see buyVip), or the subscription manager is disabled.
	/// </summary>
	private void verifyVipAvailability () {
		if (SavingManager.getData (1, "crtv4") == "1"
		    && SavingManager.getData (1, "crtv5") == "1"  && SavingManager.getData (6, "pl_buy3") == "1") {
			obj_vip.SetActive (false);
			SavingManager.setData (6, "vip_buy", "1");
		} else {
			if (SubscriptionManagers.valueSubscriptionClick == 1) { obj_arrowpSubscription.SetActive (false);} 
			else { SubscriptionManagers.Instance.disable (); }
		}
	}

	public void showIcloudInfo () {
		AudioManager.Instance.playGeneric ();
		InfoPopup.Instance.showInfo ("iCloudInfo");
	}



	/// <summary>
	/// Fires the hide animation and restores the controller that Start saved before it swapped in
	/// the highlight.
	/// </summary>
	public void hideTryForFree () {
		try_for_free_anim.SetTrigger ("hide");
		but_improve.runtimeAnimatorController = animContNormal;
	}
	public void hideTryForFreeUpg () {
		try_for_free_upg_anim.SetTrigger ("hide");
		but_upgrade.runtimeAnimatorController = animContNormalUpg;
	}

	/// <summary>
	/// Picks the landing page. If more than 20 s have passed since app start and "time" is not 999,
	/// the menu treats this as a return from a level: it opens page 4, then either the new-level
	/// screen or a goals refresh. Example: a cold launch reaching here at 5 s goes to page 2.
	/// </summary>
	void start_page () {
		SkyFog.Instance.startAnimation ();

		if (Time.realtimeSinceStartup > 20.0f && intParse.ParseFast(SavingManager.getData(7, "time")) != 999) { 	//If Loading
			CanvSwitch.Instance.switch_page_go_fast (99, 4);
			if (SavingManager.getData (6, "lvl_new") == "1") {
				NewLevel.Instance.showNewLevel ();
			} else {
				GoalsManager.Instance.refreshAllGoals ();
			}
		} else {
			CanvSwitch.Instance.switch_page_go_fast (99, 2);			//If New game
		}
	}

	/// <summary>
	/// When "time" is 999, the first press loads level_00 with ball 27, marks the game as started
	/// and saves. Otherwise, it opens the same page-4 flow that start_page uses.
	/// </summary>
	public void start_game () {
		UnityEngine.Debug.Log("start_game0");
		AudioManager.Instance.playGeneric ();
		if(intParse.ParseFast(SavingManager.getData(7, "time")) == 999) {
			UnityEngine.Debug.Log("start_game1");
			if (SavingManager.getDecData (0, "first") == "0") {
				SavingManager.setDecData (0, "first", "1");
			}
			CanvSwitch.Instance.switch_page_go_fast (2, 99);
			level_name = "level_00";
			// pl_ball1 is copied into pl_ball2 before it is overwritten with "27", so the player's
			// own ball is kept.
			SavingManager.setData (6, "pl_ball2", SavingManager.getData (6, "pl_ball1"));
			SavingManager.setData (6, "pl_ball1", "27");
			setLoading ();
		}
		else{
			UnityEngine.Debug.Log("start_game2");
			CanvSwitch.Instance.switch_page_go_fast (2, 99);
			CanvSwitch.Instance.switch_page_go_fast (99, 4);
			if (SavingManager.getData (6, "lvl_new") == "1") {
				NewLevel.Instance.showNewLevel ();
			} else {
				GoalsManager.Instance.refreshAllGoals ();
			}
		}
	}

	/// <summary>
	/// If the player is already signed in, opens the cloud-save page (36). Otherwise, it starts the
	/// cloud sign-in instead, without a sound or page change.
	/// </summary>
	public void showCloudSave () {
		if (GameService.Instance.getLoginStatus ()) {
			AudioManager.Instance.playGeneric ();
			CanvSwitch.Instance.switch_page_go_fast (2, 36);
		}
		else {
			GameService.Instance.gp_LoginCloud ();
		}
	}

	public void hideCloudSave () {
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (36, 2);
		SavingManager.saveData ();
	}

	/// <summary>
	/// Input is blocked for the page transition and reopened 0.6 s later by setupEventDelayAction.
	/// The world map is hidden while the panel is up, and the matching hide method shows it again
	/// and saves.
	/// </summary>
	public void showGoals () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playGeneric ();
		CanvSwitch.Instance.switch_page_go_fast (99, 8);
		MapsManager.Instance.hideWorldMap ();
	}

	public void hideGoals () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (8, 99);
		MapsManager.Instance.showWorldMap ();
		SavingManager.saveData ();
	}

	public void showUpgrade () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playGeneric ();
		CanvSwitch.Instance.switch_page_go_fast (99, 3);
		MapsManager.Instance.hideWorldMap ();
	}

	public void hideUpgrade () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (3, 99);
		MapsManager.Instance.showWorldMap ();
		SavingManager.saveData ();
	}

	/// <summary>
	/// Besides the usual page switch, this activates the player/enemy colour object and moves the
	/// menu camera to its "color" animation.
	/// </summary>
	public void showColor () {
		setupEvent (false);
		setupEventDelay ();
		player_enemy_color.SetActive (true);
		AudioManager.Instance.playGeneric ();
		CanvSwitch.Instance.switch_page_go_fast (99, 1);
		MapsManager.Instance.hideWorldMap ();

		CameraFollowMenu.Instance.setMenuAnim ("color");
	}

	public void hideColor () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (1, 99);
		MapsManager.Instance.showWorldMap ();
		SavingManager.saveData ();
	}

	public void showCart () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playGeneric ();
		CanvSwitch.Instance.switch_page_go_fast (99, 6);
		MapsManager.Instance.hideWorldMap ();
	}

	public void hideCart () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (6, 99);
		MapsManager.Instance.showWorldMap ();
		SavingManager.saveData ();
	}

	//BUY START
	public void buyStart () {
		// Copies the menu's current exp and money labels onto the start offer page before showing
		// it, so both pages show the same text.
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playSelect ();
		text_start_exp.text = text_exp.text;
		text_start_money.text = text_money1.text;
		CanvSwitch.Instance.switch_page_go_fast (99, 40);
		MapsManager.Instance.hideWorldMap ();
	}

	public void hideStart () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (40, 99);
		MapsManager.Instance.showWorldMap ();
	}

	/// <summary>
	/// Grants the start pack: hides the offer, sets "start_buy" and "crtv4", and turns each
	/// still-"0" flag among "imp_buy", "ad_buy" and "gld_buy" to "1".
	/// </summary>
	public void buyStartAction () {


		obj_start.SetActive (false);						//START BALL

		SavingManager.setData (6, "start_buy", "1");
		SavingManager.setData (1, "crtv4", "1");

		UpdateStatus.Instance.updateCart4 ();

		if (SavingManager.getData (6, "imp_buy") == "0") {	//IMP
			SavingManager.setData (6, "imp_buy", "1");
		}

		if (SavingManager.getData (6, "ad_buy") == "0") {	//AD
			SavingManager.setData (6, "ad_buy", "1");
		}

		if (SavingManager.getData (6, "gld_buy") == "0") {	//1000GLD
			SavingManager.setData (6, "gld_buy", "1");
		}

		// On a live purchase the "gl_1gld" gold is added as well. The raw integer is added to the
		// stored sum, while the display gets the separated form; for example, stored gold "500"
		// plus "1000" becomes "1500". On a restore, only isStartPurchase is set, for
		// restoreCompleted.
		if (isInitialPurchase) {
			gold_scores.Instance.getGold (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "gl_1gld")));
			SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + intParse.ParseFast (SavingManager.getData (1, "gl_1gld"))).ToString ());
			CanvSwitch.Instance.switch_page_go_fast (40, 99);
			AudioManager.Instance.playBuySmth ();
			stopPurchaseIndicator ();
			SavingManager.saveData ();
			setupEvent (false);
			setupEventDelay ();
			MapsManager.Instance.showWorldMap ();
		}
		else {
			isStartPurchase = true;
		}
	}

	//BUY VIP
	public void buyVip () {
		VipOpenPopup.instance.Amount = -10;
		VipOpenPopup.instance.Activate = true;

		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playSelect ();
		text_vip_exp.text = text_exp.text;
		text_vip_money.text = text_money2.text;
		text_vip_unbreak.text = text_unbreak.text;
		text_vip_color.text = text_color.text;
		text_vip_key.text = text_key3.text;
		CanvSwitch.Instance.switch_page_go_fast (99, 39);
		MapsManager.Instance.hideWorldMap ();

		// The first VIP click enables the subscription manager and records the click in
		// valueSubscriptionClick; from then on, verifyVipAvailability hides the arrow instead of
		// disabling the manager.
		if (SubscriptionManagers.valueSubscriptionClick == 0) {
			SubscriptionManagers.Instance.enable ();
			SubscriptionManagers.valueSubscriptionClick = 1;
			obj_arrowpSubscription.SetActive (false);
		}
	}

	public void hideVip () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (39, 99);
		MapsManager.Instance.showWorldMap ();
	}

	/// <summary>
	/// Reverses the VIP grants: clears "vip_buy", "crtv5", "crtv4" and "pl_buy3", turns the unbreak
	/// toggle off and resets the ball selection. Any "imp_buy" or "ad_buy" at "1" is set back to
	/// "0". "gld_buy" and "key_buy" keep their values.
	/// </summary>
	public void cancelVip () {
		SavingManager.setData (6, "vip_buy", "0");
		SavingManager.setData (1, "crtv5", "0");
		PlayerPrefs.SetInt ("isUnbreakDisabled", 1);
		UpdateStatus.Instance.updateCart5 ();
		unbreak_lang.updateString ("Get_unbreak1");
		unbreak_lang.SetText ();

		SavingManager.setData (1, "crtv4", "0");
		UpdateStatus.Instance.updateCart4 ();
		SavingManager.setData (6, "pl_buy3", "0");
		ball_selection.Instance.selectBall4_restore_cancel ();

		if (SavingManager.getData (6, "imp_buy") == "1") {
			SavingManager.setData (6, "imp_buy", "0");
		}

		if (SavingManager.getData (6, "ad_buy") == "1") {
			SavingManager.setData (6, "ad_buy", "0");
		}
	}

	/// <summary>
	/// Records the subscription start as the current time, which dayBonus later uses to count
	/// offline days, then grants everything the VIP pack covers.
	/// </summary>
	public void buyVipAction () {

		SubscriptionManagers.timeSubscription_add = DateTime.Now.ToString();
		SubscriptionManagers.valueSubscription = 1;

		trackIAPAppodeal ();

		obj_vip.SetActive (false); 							//VIP BALL

		stopStartMinutesTimer ();

		SavingManager.setData (6, "vip_buy", "1");
		SavingManager.setData (1, "crtv5", "1");
		PlayerPrefs.SetInt ("isUnbreakDisabled", 0);
		UpdateStatus.Instance.updateCart5 ();
		unbreak_lang.updateString ("Get_unbreakOn");
		unbreak_lang.SetText ();

		SavingManager.setData (1, "crtv4", "1");
		UpdateStatus.Instance.updateCart4 ();
		SavingManager.setData (6, "pl_buy3", "1");
		ball_selection.Instance.selectBall4_restore();

		if (SavingManager.getData (6, "imp_buy") == "0") {	//IMP
			SavingManager.setData (6, "imp_buy", "1");
		}

		if (SavingManager.getData (6, "ad_buy") == "0") {	//AD
			SavingManager.setData (6, "ad_buy", "1");
		}

		// The 1000 gold and 10 keys are granted only when both "gld_buy" and "key_buy" are still
		// "0". On a restore, isVipPurchase is set only inside this branch, so restoreCompleted
		// lists VIP only in that case.
		if (SavingManager.getData (6, "gld_buy") == "0" && SavingManager.getData (6, "key_buy") == "0") {		//GLD + KEY
			SavingManager.setData (6, "gld_buy", "1");
			SavingManager.setData (6, "key_buy", "1");

			if (isInitialPurchase) {
				gold_scores.Instance.getGold ("1000");
				SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + intParse.ParseFast ("1000")).ToString ());
				// The keys are granted 1.2 s after the gold through buyVipAction_Key.
				Invoke ("buyVipAction_Key", 1.2f);
			}
			else {
				isVipPurchase = true;
			}
		}

		if (isInitialPurchase) {

			CanvSwitch.Instance.switch_page_go_fast (39, 99);
			AudioManager.Instance.playBuySmth ();
			stopPurchaseIndicator ();
			SavingManager.saveData ();
			setupEvent (false);
			setupEventDelay ();
			MapsManager.Instance.showWorldMap ();
		}
	}

	/// <summary>
	/// Adds 10 keys to the display and to the stored "keys" count, then saves.
	/// </summary>
	public void buyVipAction_Key () {
		gold_scores.Instance.getKey ("10");
		SavingManager.setData (1, "keys", (intParse.ParseFast (SavingManager.getData (1, "keys")) + intParse.ParseFast ("10")).ToString ());
		SavingManager.saveData ();
	}

	//BUY GOLD
	public void buyGold () {
		// Opened from the menu, so isGldBuyPopup is cleared and hideGold will show the world map
		// again.
		setupEvent (false);
		setupEventDelay ();
		isGldBuyPopup = false;
		AudioManager.Instance.playSelect ();
		CanvSwitch.Instance.switch_page_go_fast (99, 7);

		MapsManager.Instance.hideWorldMap ();
	}

	/// <summary>
	/// Opened from a popup: input is not blocked, the world map is left as it is, and a later
	/// purchase refreshes UpgradePopup.
	/// </summary>
	public void buyGoldPopup () {
		isGldBuyPopup = true;
		AudioManager.Instance.playSelect ();
		CanvSwitch.Instance.switch_page_go_fast (99, 7);
	}

	//BUY KEY
	public void buyKey () {
		setupEvent (false);
		setupEventDelay ();
		isKeyBuyPopup = false;
		AudioManager.Instance.playSelect ();
		CanvSwitch.Instance.switch_page_go_fast (99, 43);

		MapsManager.Instance.hideWorldMap ();
	}

	public void buyKeyPopup () {
		isKeyBuyPopup = true;
		AudioManager.Instance.playSelect ();
		CanvSwitch.Instance.switch_page_go_fast (99, 43);
	}

	//BUY COLORS
	public void buyColor () {
		// Switches from the colour page (1) to the colour purchase page (32), which hideColorBuy
		// and buyColorAction return from.
		AudioManager.Instance.playSelect ();
		CanvSwitch.Instance.switch_page_go_fast (1, 32);
	}

	/// <summary>
	/// Sets "pl_buy3" first so verifyVipAvailability can see it and mark VIP as complete if the
	/// other two items are already owned.
	/// </summary>
	public void buyColorAction () {
		trackIAPAppodeal ();

		SavingManager.setData (6, "pl_buy3", "1");
		verifyVipAvailability ();

		if (SavingManager.getData (6, "ad_buy") == "0") {	//AD
			SavingManager.setData (6, "ad_buy", "1");
		}

		if (isInitialPurchase) {
			CanvSwitch.Instance.switch_page_go_fast (32, 1);
			ball_selection.Instance.selectBall4();
			AudioManager.Instance.playBuySmth ();
			stopPurchaseIndicator ();
			SavingManager.saveData ();
		}
		else {
			// On a restore, the ball is selected through the restore variant without switching
			// pages, and the flag is set for restoreCompleted.
			ball_selection.Instance.selectBall4_restore ();
			isColorPurchase = true;
		}
	}

	//BUY EXP
	public void buyExp () {
		isExpBuyPopup = false;
		AudioManager.Instance.playSelect ();
		CanvSwitch.Instance.switch_page_go_fast (99, 30);
	}

	public void buyExpPopup () {
		isExpBuyPopup = true;
		AudioManager.Instance.playSelect ();
		CanvSwitch.Instance.switch_page_go_fast (99, 30);
	}

	/// <summary>
	/// Sets the shared flags and "crtv4", then rechecks VIP completeness and refreshes the cart
	/// status before the live/restore split.
	/// </summary>
	public void buyExpAction () {
		trackIAPAppodeal ();
		if (SavingManager.getData (6, "imp_buy") == "0") {
			SavingManager.setData (6, "imp_buy", "1");
		}
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.setData (1, "crtv4", "1"); verifyVipAvailability ();

		stopStartMinutesTimer ();
		UpdateStatus.Instance.updateCart4 ();

		if (isInitialPurchase) {
			if (isExpBuyPopup) {
				// A purchase made from the upgrade popup refreshes that popup with the saved
				// "pop_c" and "pop_l" values before the panel closes.
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}

			CanvSwitch.Instance.switch_page_go_fast (30, 99);
			AudioManager.Instance.playBuySmth ();
			stopPurchaseIndicator ();
			SavingManager.saveData ();
		}
		else {
			isExpPurchase = true;
		}
	}

	//BUY UNBREAK
	public void buyUnbreak () {
		// Toggles the unbreak option for players who own it. When "crtv5" is "0" it returns after
		// the sound and changes nothing. Otherwise it flips "isUnbreakDisabled" between 0 and 1
		// and updates the label.
		trackIAPAppodeal ();

		AudioManager.Instance.playSelect ();
		if (SavingManager.getData (1, "crtv5") == "0") {
			return;
		} else if (PlayerPrefs.GetInt ("isUnbreakDisabled") == 0) {
			PlayerPrefs.SetInt ("isUnbreakDisabled", 1);
			unbreak_lang.updateString ("Get_unbreakOff");
			unbreak_lang.SetText ();
		} else {
			PlayerPrefs.SetInt ("isUnbreakDisabled", 0);
			unbreak_lang.updateString ("Get_unbreakOn");
			unbreak_lang.SetText ();
		}
	}

	/// <summary>
	/// Grants unbreak: sets "crtv5", rechecks VIP completeness, and turns the toggle on
	/// ("isUnbreakDisabled" = 0).
	/// </summary>
	public void buyUnbreakAction () {
		if (SavingManager.getData (6, "imp_buy") == "0") {
			SavingManager.setData (6, "imp_buy", "1");
		}
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.setData (1, "crtv5", "1");
		verifyVipAvailability ();

		PlayerPrefs.SetInt ("isUnbreakDisabled", 0);
		UpdateStatus.Instance.updateCart5 ();
		unbreak_lang.updateString ("Get_unbreakOn");
		unbreak_lang.SetText ();

		if (isInitialPurchase) {
			CanvSwitch.Instance.switch_page_go_fast (31, 99);
			AudioManager.Instance.playBuySmth ();
			stopPurchaseIndicator ();
			SavingManager.saveData ();
		}
		else {
			isUnbreakPurchase = true;
		}
	}

	//RESTORE
	public void restoreCompleted (bool result) {
		// Builds the restored-items list from the flags the restore path set. Each name is quoted
		// and followed by a space, except the last entry's. Example: VIP and colour give "'<vip>'
		// '<color>' ". The flags are not reset here.
		if (result) {
			string bought = string.Empty;
			if (isVipPurchase) { bought = bought + "'" + LocalizationSupport.GetString ("Get_vip0") + "' "; }
			if (isStartPurchase) { bought = bought + "'" + LocalizationSupport.GetString ("Get_start0") + "' "; }
			if (isUnbreakPurchase) { bought = bought + "'" + LocalizationSupport.GetString ("Cart5") + "' "; }
			if (isColorPurchase) { bought = bought + "'" + LocalizationSupport.GetString ("Get_color1") + "' "; }
			if (isExpPurchase) { bought = bought + "'" + LocalizationSupport.GetString ("Cart4") + "'"; }
			InfoPopup.Instance.showRestoreInfo (LocalizationSupport.GetString ("restoreInfo") + "\n" + bought);
			// Marks in the decimal store that a restore has succeeded.
			SavingManager.setDecData (0, "restored", "1");
		}
		else {
			InfoPopup.Instance.showInfo ("restoreFail");
		}
	}

	////////////////////////////////////////////////////////////////////////////////////
	public void hideGold () {
		// Closes the gold page; the world map comes back only when the page was opened from the
		// menu, because buyGoldPopup never hid it.
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();

		CanvSwitch.Instance.switch_page_go_fast (7, 99);
		if (!isGldBuyPopup) {
			MapsManager.Instance.showWorldMap ();
		}
	}

	//HIDE KEY
	public void hideKey () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();

		CanvSwitch.Instance.switch_page_go_fast (43, 99);
        if (!isKeyBuyPopup) {
			MapsManager.Instance.showWorldMap ();
		}
	}


	public void hideExp () {
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (30, 99);
	}

	public void hideUnbreak () {
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (31, 99);
	}

	public void hideColorBuy () {
		AudioManager.Instance.playCancel ();
		CanvSwitch.Instance.switch_page_go_fast (32, 1);
	}

	/// <summary>
	/// After a rewarded video, the button stays disabled while the seconds timer runs;
	/// unblockAdsVideo enables it again.
	/// </summary>
	public void adsFinishMainMenu () {
		timer_secords.startSecondsTimer ();
		but_video.interactable = false;
	}

	public void unblockAdsVideo () {
		but_video_anim.enabled = true;
		but_video.interactable = true;
	}

	//BUY GOLD_PRICEPOINTS
	public void buyGld1 () {
		// Gold price point 1. The "gl_1gld" amount is added and saved whether or not
		// isInitialPurchase is set; only closing the panel and stopping the indicator depend on
		// it.
		trackIAPAppodeal();

		AudioManager.Instance.playPresent ();

		if (SavingManager.getData (6, "gld_buy") == "0") {
			SavingManager.setData (6, "gld_buy", "1");
		}

		gold_scores.Instance.getGold (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "gl_1gld")));
		SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + intParse.ParseFast (SavingManager.getData (1, "gl_1gld"))).ToString ());
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.saveData ();

		if (isInitialPurchase) {
			if (isGldBuyPopup) {
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}
			hideGold ();
			stopPurchaseIndicator ();
		}
	}

	/// <summary>
	/// Same flow as buyGld1, using the "gl_2gld" amount.
	/// </summary>
	public void buyGld2 () {
		trackIAPAppodeal();

		AudioManager.Instance.playPresent ();

		if (SavingManager.getData (6, "gld_buy") == "0") {
			SavingManager.setData (6, "gld_buy", "1");
		}

		gold_scores.Instance.getGold (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "gl_2gld")));
		SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + intParse.ParseFast (SavingManager.getData (1, "gl_2gld"))).ToString ());
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.saveData ();

		if (isInitialPurchase) {
			if (isGldBuyPopup) {
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}
			hideGold ();
			stopPurchaseIndicator ();
		}
	}

	/// <summary>
	/// Same flow as buyGld1, using the "gl_3gld" amount.
	/// </summary>
	public void buyGld3 () {
		trackIAPAppodeal();

		AudioManager.Instance.playPresent ();

		if (SavingManager.getData (6, "gld_buy") == "0") {
			SavingManager.setData (6, "gld_buy", "1");
		}

		gold_scores.Instance.getGold (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "gl_3gld")));
		SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + intParse.ParseFast (SavingManager.getData (1, "gl_3gld"))).ToString ());
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.saveData ();

		if (isInitialPurchase) {
			if (isGldBuyPopup) {
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}
			hideGold ();
			stopPurchaseIndicator ();
		}
	}

	///BUY KEY_PRICEPOINTS
	public void buyKey1 () {
		// Key price point 1. The "k_1key" keys are added and saved before the isInitialPurchase
		// check, which only controls the popup refresh, hideKey and the indicator.
		trackIAPAppodeal();

		AudioManager.Instance.playPresent ();
		if (SavingManager.getData (6, "key_buy") == "0") {
			SavingManager.setData (6, "key_buy", "1");
		}
		gold_scores.Instance.getKey (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "k_1key")));
		SavingManager.setData (1, "keys", (intParse.ParseFast (SavingManager.getData (1, "keys")) + intParse.ParseFast (SavingManager.getData (1, "k_1key"))).ToString ());
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.saveData ();

		if (isInitialPurchase) {
			if (isKeyBuyPopup) {
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}
			hideKey ();
			stopPurchaseIndicator ();
		}
	}

	/// <summary>
	/// Same flow as buyKey1, using "k_2key".
	/// </summary>
	public void buyKey2 () {
		trackIAPAppodeal();

		AudioManager.Instance.playPresent ();
		if (SavingManager.getData (6, "key_buy") == "0") {
			SavingManager.setData (6, "key_buy", "1");
		}
		gold_scores.Instance.getKey (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "k_2key")));
		SavingManager.setData (1, "keys", (intParse.ParseFast (SavingManager.getData (1, "keys")) + intParse.ParseFast (SavingManager.getData (1, "k_2key"))).ToString ());
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.saveData ();

		if (isInitialPurchase) {
			if (isKeyBuyPopup) {
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}
			hideKey ();
			stopPurchaseIndicator ();
		}
	}

	/// <summary>
	/// Same flow as buyKey1, using "k_3key".
	/// </summary>
	public void buyKey3 () {
		trackIAPAppodeal();

		AudioManager.Instance.playPresent ();
		if (SavingManager.getData (6, "key_buy") == "0") {
			SavingManager.setData (6, "key_buy", "1");
		}
		gold_scores.Instance.getKey (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "k_3key")));
		SavingManager.setData (1, "keys", (intParse.ParseFast (SavingManager.getData (1, "keys")) + intParse.ParseFast (SavingManager.getData (1, "k_3key"))).ToString ());
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.saveData ();

		if (isInitialPurchase) {
			if (isKeyBuyPopup) {
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}
			hideKey ();
			stopPurchaseIndicator ();
		}
	}

	/// <summary>
	/// Same flow as buyKey1, using "k_4key".
	/// </summary>
	public void buyKey4 () {
		trackIAPAppodeal();

		AudioManager.Instance.playPresent ();
		if (SavingManager.getData (6, "key_buy") == "0") {
			SavingManager.setData (6, "key_buy", "1");
		}
		gold_scores.Instance.getKey (ValueSeparator.getSeparatedValue (SavingManager.getData (1, "k_4key")));
		SavingManager.setData (1, "keys", (intParse.ParseFast (SavingManager.getData (1, "keys")) + intParse.ParseFast (SavingManager.getData (1, "k_4key"))).ToString ());
		if (SavingManager.getData (6, "ad_buy") == "0") {
			SavingManager.setData (6, "ad_buy", "1");
		}
		SavingManager.saveData ();

		if (isInitialPurchase) {
			if (isKeyBuyPopup) {
				UpgradePopup.Instance.refreshPopup (SavingManager.getData (1, "pop_c"), SavingManager.getData (1, "pop_l"));
			}
			hideKey ();
			stopPurchaseIndicator ();
		}
	}

	/// <summary>
	/// Stores the quality string, then has the camera reread it and the settings page update its
	/// lighting buttons; fpsFinally follows the same order.
	/// </summary>
	public void setQuality (string x) {
		AudioManager.Instance.playSelect ();
		SavingManager.setDecData (0, "quality", x);
		CameraFollowMenu.Instance.updateQuality ();
		SettingsSelection.Instance.updateLighting (x);
	}

	public void setVision (string x) {
		AudioManager.Instance.playSelect ();
		SavingManager.setDecData (0, "shadows", x);
		CameraFollowMenu.Instance.updateVision ();
		SettingsSelection.Instance.updateVisibility (x);
	}

	/// <summary>
	/// Saves control scheme "1" and updates the settings page to match; setControl2 does the same
	/// with "2".
	/// </summary>
	public void setControl1 () {
		AudioManager.Instance.playSelect ();
		SavingManager.setDecData (0, "control", "1");
		SettingsSelection.Instance.updateControl ("1");
	}

	public void setControl2 () {
		AudioManager.Instance.playSelect ();
		SavingManager.setDecData (0, "control", "2");
		SettingsSelection.Instance.updateControl ("2");
	}

	//START_LEVEL
	public void load (int level_number) {
		// Builds a two-digit scene name: 7 gives "level_07" and 12 gives "level_12". Level 0, or
		// the "isSpecOn" setting at "1", swaps ball 27 in and keeps the player's ball in pl_ball2.
		AudioManager.Instance.playGeneric ();
		CanvSwitch.Instance.switch_page_go_fast (4, 99);

		if (level_number < 10) {
			level_name = "level_0" + level_number;
		} else {
			level_name = "level_" + level_number;
		}
		if (level_number == 0 || SavingManager.getDecData (0, "isSpecOn") == "1") {
			SavingManager.setData (6, "pl_ball2", SavingManager.getData (6, "pl_ball1"));
			SavingManager.setData (6, "pl_ball1", "27");
		}

		setLoading ();
	}

	/// <summary>
	/// Saves before loading the scene, so every change made in the menu is written before the level
	/// loads.
	/// </summary>
	void setLoading () {
		SavingManager.saveData ();
		LoadManager.Instance.loadScene (level_name);
	}

	//STORE
	public void openURL (string url) {
		// Logs the URL, then passes it straight to Application.OpenURL.
		UnityEngine.Debug.Log ("OPEN URL:" + url);
		Application.OpenURL (url);
	}

	/// <summary>
	/// Opens the page, pays the one-time "flUsCost" gold reward if "followUs" is still "0", logs an
	/// analytics event and saves in every case.
	/// </summary>
	public void openFollowUsEng () {
		AudioManager.Instance.playSelect ();
		FBopen ();

		if (SavingManager.getData (6, "followUs") == "0") {
			AudioManager.Instance.playPresent ();

			followUsEng_text.SetActive (false);
			followUsRus_text.SetActive (false);

			SavingManager.setData (6, "followUs", "1");

			int flUsCost = intParse.ParseFast(SavingManager.getData (6, "flUsCost"));

			gold_scores.Instance.getGold (flUsCost.ToString ());
			SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + flUsCost).ToString ());
		}

		Analytics.CustomEvent("openFacebook");
		SavingManager.saveData ();
	}

	/// <summary>
	/// Pays the same one-time reward as openFollowUsEng, but opens no page itself and logs a
	/// different analytics event.
	/// </summary>
	public void openFollowUsRus () {
		AudioManager.Instance.playSelect ();
		if (SavingManager.getData (6, "followUs") == "0") {
			AudioManager.Instance.playPresent ();

			followUsEng_text.SetActive (false);
			followUsRus_text.SetActive (false);

			SavingManager.setData (6, "followUs", "1");

			int flUsCost = intParse.ParseFast(SavingManager.getData (6, "flUsCost"));

			gold_scores.Instance.getGold (flUsCost.ToString ());
			SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + flUsCost).ToString ());
		}

		Analytics.CustomEvent("openVK");
		SavingManager.saveData ();
	}

	/// <summary>
	/// Uses the app link when either listed Android app is installed, and the web address
	/// otherwise.
	/// </summary>
	public void FBopen () {
		FB.LogAppEvent ("fbLike");

		if (checkPackageAppIsPresent ("com.facebook.katana") || checkPackageAppIsPresent ("com.facebook.lite")) {
			Application.OpenURL ("fb://page/1000000000000000");
		} else {
			Application.OpenURL ("https://www.facebook.com/1000000000000000");
		}
	}

	/// <summary>
	/// Asks Android through JNI for the current activity's package manager, lists all installed
	/// packages and compares each packageName in turn. It returns true on the first match and false
	/// if none match.
	/// </summary>
	public bool checkPackageAppIsPresent(string package)
	{
		var up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		var ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		var packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
		var ret = packageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
		var num = ret.Call<int>("size");
		for (var i = 0; i < num; i++)
		{
			var appInfo = ret.Call<AndroidJavaObject>("get", i);
			var pckg = appInfo.Get<string>("packageName");
			// Each package entry is disposed right after its name is read, before the comparison.
			appInfo.Dispose();
			if (pckg.CompareTo(package) == 0)
			{
				return true;
			}

		}
		return false;
	}

	/// <summary>
	/// Tries the app link first; if leftApp is still false one second later, it opens the web page
	/// instead, and if it is true it resets it.
	/// </summary>
	IEnumerator OpenFacebookPageIos () {
		Application.OpenURL ("fb://profile/1000000000000000");
		yield return new WaitForSeconds (1f);
		if (leftApp) {
			leftApp = false;
		} else {
			Application.OpenURL ("https://www.facebook.com/1000000000000000");
		}
	}

	//VOLUME
	public void changeVolumeSound () {
		// The slider value is saved first, because AudioManager applies the volume after this
		// call.
		SavingManager.setDecData (0, "vol_snd", volume_sound.value.ToString ());
		AudioManager.Instance.changeVolumeSound ();
	}

	public void changeVolumeMusic () {
		SavingManager.setDecData (0, "vol_msc", volume_music.value.ToString ());
		AudioManager.Instance.changeVolumeMusic ();
	}

	//DOUBLE
	public string getDoubleInt (int count) {
		// Pads single digits: 5 gives "05", and 12 gives "12".
		if (count < 10) {
			return "0" + count;
		} else {
			return count + "";
		}
	}

	//OTHER
	public void setupEvent (bool x) {											//SetupBlockEvent BUTTONS
		// When x is false, this disables the event system, enables the blocking collider, disables
		// this component (pausing Update, so Escape and the ad checks stop) and locks the quit
		// button; true reverses all four.
		eventSystem.SetActive (x);
		blockInput.enabled = !x;
		this.enabled = x;
		but_quitMenu.interactable = x;
	}

    /// <summary>
    /// Marks the next grant as a live purchase and shows the purchase indicator page (37). This is
    /// the only place isInitialPurchase is set, and it stays true afterwards.
    /// </summary>
    public void setupEventPurchaseIndicator () {
        isInitialPurchase = true;
        setupEvent (false);
        CanvSwitch.Instance.switch_page_go_fast (99, 37);
    }

    /// <summary>
    /// Shows the same indicator without setting isInitialPurchase, so grants arriving during a
    /// restore take the restore branches.
    /// </summary>
    public void setupEventRestoreIndicator () {
        setupEvent (false);
        CanvSwitch.Instance.switch_page_go_fast (99, 37);
    }

    /// <summary>
    /// Reopens input and closes the indicator page; every live purchase action calls this.
    /// </summary>
    public void stopPurchaseIndicator () {
        setupEvent (true);
        CanvSwitch.Instance.switch_page_go_fast (37, 99);
    }

    /// <summary>
    /// A DuplicateTransaction failure is treated as already owned and granted through the normal
    /// action; any other failure just closes the indicator.
    /// </summary>
    public void failPurchaseColor (Product product, PurchaseFailureReason reason) {
		if (reason == PurchaseFailureReason.DuplicateTransaction) { buyColorAction (); }
        else { stopPurchaseIndicator (); }
    }

    public void failPurchaseUnbreak (Product product, PurchaseFailureReason reason) {
        if (reason == PurchaseFailureReason.DuplicateTransaction) { buyUnbreakAction (); }
        else { stopPurchaseIndicator (); }
    }

    public void failPurchaseExp (Product product, PurchaseFailureReason reason) {
        if (reason == PurchaseFailureReason.DuplicateTransaction) { buyExpAction (); }
        else { stopPurchaseIndicator (); }
    }

    /// <summary>
    /// Reopens input 0.6 s later. Callers block input first, so the page transition finishes before
    /// taps register.
    /// </summary>
    public void setupEventDelay () {
        Invoke ("setupEventDelayAction", 0.6f);
    }

    /// <summary>
    /// Same as setupEventDelay, with a longer 1.15 s wait.
    /// </summary>
    public void setupEventDelayLevelLong () {
        Invoke ("setupEventDelayAction", 1.15f);
    }

    /// <summary>
    /// Sets the same four states as setupEvent(true).
    /// </summary>
    void setupEventDelayAction () {
        eventSystem.SetActive (true);
        this.enabled = true;
        but_quitMenu.interactable = true;
        blockInput.enabled = false;
    }

    //GAME REVIEW
    public void closeGameReviewWindow () {
        AudioManager.Instance.playCancel ();
        CanvSwitch.Instance.switch_page_go_fast (41, 99);
    }

    /// <summary>
    /// Records that a review was given, closes page 41, opens the store listing and logs the rating
    /// with the level reached (level_update + 1).
    /// </summary>
    public void setGameReviewGood (int rating) {
        AudioManager.Instance.playGeneric ();
        PlayerPrefs.SetInt ("gameReview", 1);
        CanvSwitch.Instance.switch_page_go_fast (41, 99);
        openURL (gameUrl);

        var parameters = new Dictionary<string, object> ();
        parameters["fb_level"] = (MapsManager.Instance.level_update + 1).ToString ();
        parameters["fb_max_rating_value"] = rating.ToString ();
        FB.LogAppEvent ("fb_mobile_rate", rating, parameters);
    }

    /// <summary>
    /// Also records the review, but ratings other than 4 open a feedback mail instead of the store.
    /// </summary>
    public void setGameReviewBad (int rating) {
        AudioManager.Instance.playGeneric ();
        PlayerPrefs.SetInt ("gameReview", 1);
        CanvSwitch.Instance.switch_page_go_fast (41, 99);
        if (rating != 4) { SendGameReviewMail (); }

        var parameters = new Dictionary<string, object> ();
        parameters["fb_level"] = (MapsManager.Instance.level_update + 1).ToString ();
        parameters["fb_max_rating_value"] = rating.ToString ();
        FB.LogAppEvent ("fb_mobile_rate", rating, parameters);
    }

    /// <summary>
    /// The subject is already URL-encoded (%20 for spaces) because it goes into a mailto URL.
    /// </summary>
    void SendGameReviewMail () {
        string subject = "Game%20Review%20-%20Slope%20Down:%20First%20Trip";
        openURL ("mailto:" + gameReviewEmail + "?subject=" + subject);
    }

    /// <summary>
    /// Blocks or unblocks input through the collider, component and quit button, but leaves the
    /// event system unchanged, unlike setupEvent.
    /// </summary>
    public void setupEventBlockInput (bool x) {
        blockInput.enabled = x;
        this.enabled = !x;
        but_quitMenu.interactable = !x;
    }

    /// <summary>
    /// Runs only while the component is enabled (see setupEvent). Escape opens the quit window
    /// once, and the video button is shown only while a rewarded video is loaded.
    /// </summary>
    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape) && !isQuit) {
            AppQuitWindow ();
        }

        if (Appodeal.isLoaded (Appodeal.REWARDED_VIDEO)) {
            but_video.gameObject.SetActive (true);
        } else {
            but_video.gameObject.SetActive (false);
        }

        // Track real currency purchases with Appodeal
        if (PlayerPrefs.GetFloat ("localizedPrice", 0) != 0 && PlayerPrefs.GetString ("isoCurrencyCode", "0") != "0") {
            // A pending price and currency are reported once, then cleared so the next frame does
            // not report them again; trackIAPAppodeal does the same.
            Appodeal.trackInAppPurchase (PlayerPrefs.GetFloat ("localizedPrice", 0),
                                         PlayerPrefs.GetString ("isoCurrencyCode", "0"));

            PlayerPrefs.SetFloat ("localizedPrice", 0);
            PlayerPrefs.SetString ("isoCurrencyCode", "0");
        }
    }

    /// <summary>
    /// Saves the current input state, then forces the event system and blocker on so the quit
    /// dialog works even during a blocked transition.
    /// </summary>
    public void AppQuitWindow () {
        isQuit = true;
        boolEvent = eventSystem.activeInHierarchy;
        boolBlockImg = blockInput.enabled;

        AudioManager.Instance.playSelect ();
        CanvSwitch.Instance.switch_page_go_fast (99, 35);
        eventSystem.SetActive (true);
        blockInput.enabled = true;
    }

    /// <summary>
    /// Closes the dialog and restores the saved event system and blocker state, so a transition
    /// that was in progress stays blocked.
    /// </summary>
    public void CancelAppQuit () {
        AudioManager.Instance.playCancel ();
        CanvSwitch.Instance.switch_page_go_fast (35, 99);
        eventSystem.SetActive (boolEvent);
        blockInput.enabled = boolBlockImg;
        isQuit = false;
    }

    /// <summary>
    /// Flushes analytics and saves before quitting, so nothing queued is lost.
    /// </summary>
    public void AppQuit () {
        Analytics.FlushEvents ();

        AudioManager.Instance.playSelect ();
        SavingManager.saveData ();
        Application.Quit ();
    }

    /// <summary>
    /// Adds 1000 gold to the display and the save, then closes page 41.
    /// </summary>
    public void dev_note () {
        AudioManager.Instance.playPresent ();
        gold_scores.Instance.getGold (ValueSeparator.getSeparatedValue ("1000"));
        SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + 1000).ToString ());
        CanvSwitch.Instance.switch_page_go_fast (41, 99);
    }


    //DayBonus
    public void dayBonus () {

        // Pays the day bonus only while the last notification slot is unclaimed. Each slot whose
        // stored time has passed is marked claimed in its own PlayerPrefs key and pays 100 + 20 *
        // i gold and 1 key. Example: slots 1 and 2 due give 120 + 140 = 260 gold and 2 keys.
        int bonus = 0;
        int keys = 0;

		if (PlayerPrefs.GetInt ("daytimeNotifi" + (PlayerPrefsX.GetStringArray ("daytimeNotifi").Length - 1), 0) == 0) {
		     for (int i = 1; i < PlayerPrefsX.GetStringArray ("daytimeNotifi").Length; i++) {
		          if (PlayerPrefs.GetInt ("daytimeNotifi" + i, 0) == 0) {
		               if (DateTime.Now.CompareTo (DateTime.Parse (PlayerPrefsX.GetStringArray ("daytimeNotifi") [i])) >= 0) {
		                    PlayerPrefs.SetInt ("daytimeNotifi" + i, 1);
		                    PlayerPrefs.Save ();
		                    bonus = bonus + 100 + 20 * i;
		                    keys++;
		               }
		          }
		     }
		}
		if (SubscriptionManagers.valueSubscription == 1) {
			// TimeSpan.Days truncates toward zero, so a start 3 days and 5 hours ago gives -3.
			// That pays 900 gold and 9 keys, and moves the start forward 72 hours so those days
			// are not paid again.
			int day_add = (DateTime.Parse(SubscriptionManagers.timeSubscription_add)  -  DateTime.Now).Days;			//Add Day Bonus if offline
			if (SubscriptionManagers.valueSubscription == 1 && day_add < 0) {
				bonus += 300*(day_add * -1);
				keys += 3 * (day_add * -1);
				SubscriptionManagers.timeSubscription_add = DateTime.Parse (SubscriptionManagers.timeSubscription_add).
                        Add (TimeSpan.FromHours (24*(day_add * -1))).ToString();
			}
		}

		// Any key payout also adds gold, so bonus > 0 covers every reward case; with nothing due,
		// the VIP popup opens instead.
		if (bonus > 0) {
			showdayBonus(bonus, keys);
		} else {
			VipOpenPopup.instance.Open ();
		}
	}

	/// <summary>
	/// Shows the bonus page and stages the amounts. Gold is paid when the page closes 1.5 s later,
	/// and keys are added 3 s later.
	/// </summary>
	public void showdayBonus (int bonus, int key) {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playGeneric ();
		CanvSwitch.Instance.switch_page_go_fast (99, 42);
		MapsManager.Instance.hideWorldMap ();
		Bonus = bonus;
		Key = key;
		dayBonusText.text = "+" + Bonus;
		dayBonusKeyText.text = "+" + Key;
		Invoke ("hidedayBonus", 1.5f);
		Invoke ("hidedayBonusKey", 3f);
    }

	/// <summary>
	/// Closes the bonus page and adds the staged gold to the display and the save data; it does not
	/// call saveData.
	/// </summary>
	public void hidedayBonus () {
		setupEvent (false);
		setupEventDelay ();
		AudioManager.Instance.playCancel ();

		CanvSwitch.Instance.switch_page_go_fast (42, 99);
		MapsManager.Instance.showWorldMap ();

		gold_scores.Instance.getGold (ValueSeparator.getSeparatedValue (Bonus.ToString () ));
		SavingManager.setData (1, "gold", (intParse.ParseFast (SavingManager.getData (1, "gold")) + Bonus).ToString ());
	}

	public void hidedayBonusKey () {
		gold_scores.Instance.getKey (ValueSeparator.getSeparatedValue (Key.ToString ()));
		SavingManager.setData (1, "keys", (intParse.ParseFast (SavingManager.getData (1, "keys")) + Key).ToString ());
	}

	/// <summary>
	/// At 59 FPS or more, nothing changes. From 56 up to 59, quality and shadows both drop one step
	/// when either is at "2" or "1". Below 56, both drop to "0". Example: 57 FPS with quality "2"
	/// sets both to "1".
	/// </summary>
	void fpsFinally (float fps) {
		if (fps >= 59) {
			return;
		}
		if (fps >= 56) {
			if (SavingManager.getDecData (0, "quality") == "2" || SavingManager.getDecData (0, "shadows") == "2") {
				SavingManager.setDecData (0, "quality", "1");
				CameraFollowMenu.Instance.updateQuality ();
				SettingsSelection.Instance.updateLighting ("1");

				SavingManager.setDecData (0, "shadows", "1");
				CameraFollowMenu.Instance.updateVision ();
				SettingsSelection.Instance.updateVisibility ("1");
			} else if (SavingManager.getDecData (0, "quality") == "1" || SavingManager.getDecData (0, "shadows") == "1") {
				SavingManager.setDecData (0, "quality", "0");
				CameraFollowMenu.Instance.updateQuality ();
				SettingsSelection.Instance.updateLighting ("0");

				SavingManager.setDecData (0, "shadows", "0");
				CameraFollowMenu.Instance.updateVision ();
				SettingsSelection.Instance.updateVisibility ("0");
			}

			return;
		}

		SavingManager.setDecData (0, "quality", "0");
		CameraFollowMenu.Instance.updateQuality ();
		SettingsSelection.Instance.updateLighting ("0");

		SavingManager.setDecData (0, "shadows", "0");
		CameraFollowMenu.Instance.updateVision ();
		SettingsSelection.Instance.updateVisibility ("0");
	}

	/// <summary>
	/// Reports the pending price and currency once, then clears them, so the same check in Update
	/// does not report them again.
	/// </summary>
	public void trackIAPAppodeal () {
		// Track real currency purchases with Appodeal
		if (PlayerPrefs.GetFloat ("localizedPrice", 0) != 0 && PlayerPrefs.GetString ("isoCurrencyCode", "0") != "0") {
			Appodeal.trackInAppPurchase (PlayerPrefs.GetFloat ("localizedPrice", 0),
	                                     PlayerPrefs.GetString ("isoCurrencyCode", "0"));

			PlayerPrefs.SetFloat ("localizedPrice", 0);
			PlayerPrefs.SetString ("isoCurrencyCode", "0");
		}
	}
}
