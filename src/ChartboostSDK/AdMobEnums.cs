/*
 * Declares shared enums and two small types: ad categories, networks, loops, formats and banner
 * positions; click errors, status-bar behaviour and level kinds under ChartboostSDK; notification
 * settings; ad gender and native-ad kinds with a loader client interface under GoogleMobileAds;
 * and tween direction and enable/disable conditions. Only the notification settings class and the
 * interface have members beyond constants.
 */
using UnityEngine;

public enum eAdsCategory
{
	MONETIZATION = 0,
    CROSSPROMO,
    VIDEO
}

public enum eAdsNetwork{
	DEFAULT = 0,
	ADMOB,
	CHARTBOOST,
	UNITY,
	VUNGLE
}

public enum eAdsLoop{
	DEFAULT = 0,
	MAINMENU,
	GAMEPLAY,
	GAMEOVER,
	INCENTIVIZED

	
}

public enum eAdsType{
	BANNER = 0,
	INTERSTITIAL,
    VIDEO,
	REWARDEDVIDEO				//Rewarded Video
}

public enum eBannerAdPosition
{
	TOP,
	BOTTOM
}


namespace ChartboostSDK
{
	public enum CBClickError
	{
		UriInvalid, UriUnrecognized, AgeGateFailure, Internal
	}
}


namespace Assets
{
	namespace SimpleAndroidNotifications
	{
		public enum NotificationIcon
		{
			Bell, Clock, Event, Heart, Message, Star
		}

		/// <summary>
		/// Sound, Vibrate and Light start as true, so a caller must turn them off explicitly; the
		/// other fields start at their type defaults, such as a zero Delay and null strings.
		/// </summary>
		public class NotificationParams
		{
			public int Id;
			public System.TimeSpan Delay;
			public string Title;
			public string Message;
			public string Ticker;
			public NotificationIcon SmallIcon;
			public Color SmallIconColor;
			public string LargeIcon;
			public bool Sound = true;
			public bool Vibrate = true;
			public bool Light = true;
		}
	}
}

namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore, RespectButtons, Respect
	}
}


namespace ChartboostSDK
{
	public enum CBLevelType
	{
		/// <summary>
		/// Numbering starts at 1, so this enum's default value 0 matches no named member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA = 2,
		CHARACTER_LEVEL = 3,
		OTHER_SEQUENTIAL = 4,
		OTHER_NONSEQUENTIAL = 5
	};
}

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
	}


	public enum NativeAdType
	{
		CustomTemplate = 0
	}
}

namespace GoogleMobileAds.Common
{
	using System;
	using GoogleMobileAds.Api;

	// Interface for GoogleMobileAds.Api.AdLoader to delegate to platform implementation.
	public interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		void LoadAd(AdRequest request);
	}
}


namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
