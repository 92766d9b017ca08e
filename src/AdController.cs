/*
 * Decides whether an interstitial ad may be shown for a placement tag, and what runs after it.
 * Per-tag Repetitions are built from PlayerPrefs strings, falling back to built-in defaults when
 * validation fails. ShowInterstitial records the tag and a continuation. The network's display
 * events then reach AdEventChangeCallback, which counts shows for that tag and, on hide, either
 * offers the no-ads popup or runs the continuation. Before Init, adRepetitions is null, so every
 * request goes straight to the continuation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdController
{
	public const string MENU_FIRSTTIME = "menu_firsttime";

	public const string GAME_START = "game_start";

	public const string GAME_END = "game_end";

	public const string GAME_END_OLD = "game_end_old";

	public const string POPUPNOAD = "PopupNoAd";

	private const string DEFAULT_MENU_FIRSTTIME_REPETITIONS = "0:-1";

	private const string DEFAULT_GAME_START_REPETITIONS = "0:-1";

	private const string DEFAULT_GAME_END_REPETITIONS = "0:0";

	private const string DEFAULT_GAME_END_OLD_REPETITIONS = "0:-1";

	private const string DEFAULT_POPUPNOAD_REPETITIONS = "0:-1";

	private static AdController instance = null;

    public static AdController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdController();
            }
            return instance;
        }
        private set{}
    }

	private Dictionary<string, Repetitions> adRepetitions;

	private Repetitions popupNoAdsRepetitions;

	private System.Action showTestSuiteCallback;

	private System.Func<bool> showInterstitialCallback;

	/// <summary>
	/// Display events attribute shows, errors and the popup's store source to whichever tag was
	/// requested last.
	/// </summary>
	private string lastTag = MENU_FIRSTTIME;

	/// <summary>
	/// Pending continuation. Each path that invokes it clears it afterwards, so it runs at most
	/// once per request.
	/// </summary>
	private System.Action onContinueCallback;

	private AdController()
	{
	}

	public void Init()
	{
		// Placeholders until AdNetwork.Start reports ready. Until then ShowInterstitial gets false
		// and continues immediately.
		showTestSuiteCallback = delegate
		{
		};
		showInterstitialCallback = () => false;
		LoadAdRepetitions();
		LoadPopupNoAds();
		AdNetwork.SetDisplayListener(AdEventChangeCallback);
		AdNetwork.Start(delegate
		{
			showTestSuiteCallback = AdNetwork.ShowTestSuite;
			// The lambda reads lastTag when called, so the network receives the tag of the current
			// request.
			showInterstitialCallback = () => AdNetwork.ShowInterstitial(lastTag);
		});
	}

    public string GetLastTag()
    {
        return lastTag;
    }

	public void LoadAdRepetitions()
	{
		// Rebuilding discards in-memory counts; each entry is reconstructed from its stored
		// string.
		adRepetitions = new Dictionary<string, Repetitions>();
		LoadAdRepetition(MENU_FIRSTTIME, DEFAULT_MENU_FIRSTTIME_REPETITIONS);
		LoadAdRepetition(GAME_START, DEFAULT_GAME_START_REPETITIONS);
		LoadAdRepetition(GAME_END, DEFAULT_GAME_END_REPETITIONS);
		LoadAdRepetition(GAME_END_OLD, DEFAULT_GAME_END_OLD_REPETITIONS);
    }

	private void LoadAdRepetition(string tag, string defaultData)
	{
		// As for the popup, the stored value is used only if ValidateData accepts it.
		string stored = PlayerPrefs.GetString(tag, defaultData);
		adRepetitions[tag] = new Repetitions(tag, Repetitions.ValidateData(tag, stored) ? stored : defaultData);
	}

	public void LoadPopupNoAds()
	{
		// Same validate-or-default rule as LoadAdRepetition, with the stored string read twice.
		string popupRep = Repetitions.ValidateData(POPUPNOAD, PlayerPrefs.GetString(POPUPNOAD, DEFAULT_POPUPNOAD_REPETITIONS)) ? PlayerPrefs.GetString(POPUPNOAD, DEFAULT_POPUPNOAD_REPETITIONS) : DEFAULT_POPUPNOAD_REPETITIONS;
		this.popupNoAdsRepetitions = new Repetitions(POPUPNOAD, popupRep);
	}

	public void ShowTestSuite()
	{
		showTestSuiteCallback();
	}

	public void ShowInterstitial(string tag, Action onContinueCallback = null)
	{
		this.lastTag = tag;
		this.onContinueCallback = onContinueCallback;
		// All four checks must pass. A tag absent from the table, such as POPUPNOAD, never gets an
		// interstitial.
		if (Master.Ads && this.adRepetitions != null && this.adRepetitions.ContainsKey(tag) && this.adRepetitions[tag].CanRepeat())
		{
			Debug.LogFormat("INTRO - Ad for tag {0} can be shown", tag);
			// True means the ad is showing, and the continuation waits for a hide or failed event.
			// False falls through to continue now.
			if (this.showInterstitialCallback())
			{
				return;
			}
		}
		Debug.LogFormat("INTRO - Ad for tag {0} can't be shawn", tag);
		if (this.onContinueCallback != null)
		{
			this.onContinueCallback();
			this.onContinueCallback = null;
		}
	}

	private void AdEventChangeCallback(string adState, string unused)
	{
		Debug.LogFormat("INTRO - State of Ad for tag {0}: {1}", this.lastTag, adState);
		if (adState.Equals("show"))
		{
			Debug.LogFormat("INTRO - Show ad for tag {0}", this.lastTag);
			RAnalytics.DesignEvents("AD", this.lastTag, "Displayed");
			// Counts the show against the tag from the latest ShowInterstitial call.
			this.adRepetitions[this.lastTag].IncreaseRepetition();
		}
		if (adState.Equals("hide"))
		{
			Debug.LogFormat("INTRO - Hide ad for tag {0}", this.lastTag);
			// While the popup's own allowance lasts, it takes over after the ad closes, and the
			// continuation waits for its cancel button.
			if (this.popupNoAdsRepetitions != null && this.popupNoAdsRepetitions.CanRepeat())
			{
				ShowNoMoreAdsPopup();
				this.popupNoAdsRepetitions.IncreaseRepetition();
			}
			else if (this.onContinueCallback != null)
			{
				this.onContinueCallback();
				this.onContinueCallback = null;
			}
		}
		if (adState.Equals("failed"))
		{
			Debug.LogWarningFormat("INTRO - Unavailable ad for tag {0}", this.lastTag);
			RAnalytics.DesignEvents("AD", this.lastTag, "Error");
			if (this.onContinueCallback != null)
			{
				this.onContinueCallback();
				this.onContinueCallback = null;
			}
		}
		if (adState.Equals("available"))
		{
		}
		if (adState.Equals("fetch_failed"))
		{
		}
		if (adState.Equals("audio_starting"))
		{
		}
		if (adState.Equals("audio_finished"))
		{
		}
	}

	private void ShowNoMoreAdsPopup()
	{
		UIPopup.Instance.Init(Localization.Get("POPUPNOADS_HIGH"), Localization.Get("POPUPNOADS_LOW"), Localization.Get("POPUPNOADS_BUTTON"), Localization.Get("POPUPNOADS_NOT_NOW"), OnNoMoreAdsPopupConfirm, OnNoMoreAdsPopupCancel);
		RAnalytics.DesignEvents("POPUPNOADS", "View");
		UIPopup.Instance.Show();
	}

	private void OnNoMoreAdsPopupConfirm()
	{
		RAnalytics.DesignEvents("POPUPNOADS", "Shop");
		Master.ActiveMenu = "Store";
		// The store opens with the ad tag as its source. The continuation is not run here, since
		// the menu scene replaces the current one.
		MenuViewStore.SourceView = this.lastTag;
		SceneManager.LoadScene("menu");
	}

	private void OnNoMoreAdsPopupCancel()
	{
		RAnalytics.DesignEvents("POPUPNOADS", "NoThanks");
		if (this.onContinueCallback != null)
		{
			this.onContinueCallback();
			this.onContinueCallback = null;
		}
	}
}
