// Stand-in for the ad network's SDK (see README.md): a banner client that prints what a phone would show.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		/// <summary>
		/// As wide as the screen.
		/// </summary>
		public static readonly AdSize SmartBanner = new AdSize("smart banner");

		readonly string description;

		AdSize(string description)
		{
			this.description = description;
		}

		public override string ToString()
		{
			return description;
		}
	}

	public class AdRequest
	{
		public List<string> Keywords { get; } = new List<string>();
		public List<string> TestDevices { get; } = new List<string>();
		public Gender Gender { get; private set; }
		public DateTime? Birthday { get; private set; }
		public bool? TagForChildDirectedTreatment { get; private set; }
		public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder AddKeyword(string keyword)
			{
				request.Keywords.Add(keyword);
				return this;
			}

			public Builder AddTestDevice(string deviceId)
			{
				request.TestDevices.Add(deviceId);
				return this;
			}

			public Builder SetGender(Gender gender)
			{
				request.Gender = gender;
				return this;
			}

			public Builder SetBirthday(DateTime birthday)
			{
				request.Birthday = birthday;
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				request.TagForChildDirectedTreatment = tagForChildDirectedTreatment;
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
		readonly IGoogleMobileAdsBannerClient client = new BannerClient();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request)
		{
			client.LoadAd(request);
		}

		public void Show()
		{
			client.ShowBannerView();
		}

		public void Hide()
		{
			client.HideBannerView();
		}
	}
}

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// The banner as this machine shows it: a loaded banner is shown at once, as on a phone.
	/// </summary>
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		AdSize size;
		AdPosition position;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			size = adSize;
			this.position = position;
			Console.WriteLine("banner created: " + adUnitId);
		}

		/// <summary>
		/// Loading here always succeeds at once and only prints the keywords, size and position,
		/// whereas the real client requests an ad over the network and may fail or finish later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("banner loaded for " + string.Join(", ", request.Keywords) + ": " + size + " at " + position);
			ShowBannerView();
		}

		public void ShowBannerView()
		{
			Console.WriteLine("banner shown");
		}

		public void HideBannerView()
		{
			Console.WriteLine("banner hidden");
		}

		public void DestroyBannerView()
		{
			Console.WriteLine("banner destroyed");
		}
	}
}
