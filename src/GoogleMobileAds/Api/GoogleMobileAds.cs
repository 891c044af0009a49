/*
 * Declares the banner placement options and the gender values an ad request can carry.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    };

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
