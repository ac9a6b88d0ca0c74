/*
 * Event data that hands a custom native template ad to listeners.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
