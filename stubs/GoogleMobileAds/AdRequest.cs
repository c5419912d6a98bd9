// Stand-in for the mobile ad service: the request, size and event argument classes that the game's
// ad script and the plugin's Common interfaces use. Not the real plugin.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";
        readonly List<string> testDevices = new List<string>();
        readonly List<string> keywords = new List<string>();
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        Gender gender;
        DateTime? birthday;
        bool? childDirected;

        public class Builder
        {
            readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                request.keywords.Add(keyword);
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                request.gender = gender;
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                request.birthday = birthday;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                request.childDirected = tagForChildDirectedTreatment;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class AdSize
    {
        /// <summary>As wide as the screen; the service picks the height.</summary>
        public static readonly AdSize SmartBanner = new AdSize(0, 0);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Never set here, so always null, unlike the plugin, whose value carries the failure
        /// message.
        /// </summary>
        public string Message { get; }
    }

    public class Reward : EventArgs
    {
        /// <summary>
        /// Type and Amount are never set, so they stay null and 0 here, unlike the plugin's reward.
        /// </summary>
        public string Type { get; }
        public double Amount { get; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
