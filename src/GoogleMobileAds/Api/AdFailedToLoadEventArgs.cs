using System;

namespace GoogleMobileAds.Api
{
    // Describes the reason an ad operation failed.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        // Get the error message describing why an ad operation failed.
        public string Message { get; set; }
    }
}
