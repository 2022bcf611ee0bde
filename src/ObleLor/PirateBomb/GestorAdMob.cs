/*
 * Shows and hides one bottom smart banner through static calls routed to the instance registered
 * in Awake. The first MuestraBanner creates the banner and loads an ad with a request built from
 * keywords, a test device, targeting values and an extra. Later calls only show the existing
 * banner.
 */
using UnityEngine;

using GoogleMobileAds.Api;
using System;

namespace ObleLor.PirateBomb
{
	public class GestorAdMob : MonoBehaviour
	{
		private static GestorAdMob instancia;
		private BannerView bannerPrincipal;
		private string bannerUnitId;

		private string androidBannerUnitId = "YOUR_ANDROID_BANNER_UNIT_ID";
		
		void Awake()
		{
			instancia = this;
		}
		
		public static void MuestraBanner()
		{
			// Static calls need an instance whose Awake has already run; otherwise instancia is
			// null.
			if(instancia.bannerPrincipal == null)
			{
				instancia.CreaBanner();
			}
			else
			{
				instancia.bannerPrincipal.Show();
			}
		}
		
		public static void OcultaBanner()
		{
			// Before the first MuestraBanner there is no banner, so hiding does nothing.
			if(instancia.bannerPrincipal != null)
			{
				instancia.bannerPrincipal.Hide();
			}
		}
		
		public void CreaBanner()
		{
			bannerUnitId = androidBannerUnitId;
			
			bannerPrincipal = new BannerView(bannerUnitId, AdSize.SmartBanner, AdPosition.Bottom);
			bannerPrincipal.LoadAd(creaBannerRequest());
		}
		
		private AdRequest creaBannerRequest()
		{
			AdRequest request = new AdRequest.Builder()
				.AddKeyword("game")
				.AddKeyword("flappy")
				.AddKeyword("splish")
				.AddTestDevice("YOUR_TEST_DEVICE_ID")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1993, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "000000")
				.Build();
			
			return request;
		}
	}
}
