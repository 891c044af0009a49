// Stand-in for the Google Mobile Ads plug-in's Api types, not the plug-in: no ad network is reachable
// here, so a banner never loads; showing and hiding it are logged so a run shows when it would appear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// What a request asks of the ad network, kept as the builder was given it.
    /// </summary>
    public class AdRequest
    {
        public List<string> Keywords = new List<string>();
        public Gender Gender;
        public bool ChildDirectedTreatment;
        public Dictionary<string, string> Extras = new Dictionary<string, string>();

        public class Builder
        {
            private AdRequest request = new AdRequest();

            public Builder AddKeyword(string keyword)
            {
                request.Keywords.Add(keyword);
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                request.Gender = gender;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                request.ChildDirectedTreatment = tagForChildDirectedTreatment;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        private string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            if (AdFailedToLoad != null)
            {
                AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No ad network is reachable for " + adUnitId + "." });
            }
        }

        public void Show()
        {
            Debug.Log("Banner shown.");
        }

        public void Hide()
        {
            Debug.Log("Banner hidden.");
        }
    }
}
