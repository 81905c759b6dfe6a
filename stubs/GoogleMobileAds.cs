// Stand-in declarations for Google Mobile Ads: the types that src/'s copies of its files name. No
// job of the game calls them, so they hold nothing.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
