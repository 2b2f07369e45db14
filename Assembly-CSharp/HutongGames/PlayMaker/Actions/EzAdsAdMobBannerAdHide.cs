/*
 * Hides the banner through the shared EzAds instance when the state is entered, then finishes at
 * once so the state can move on.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EzAds")]
	[Tooltip("Hide an AdMob banner ad.")]
	public class EzAdsAdMobBannerAdHide : FsmStateAction
	{
		public override void OnEnter()
		{
			EzAds.Instance.BannerAdHide();
			Finish();
		}
	}
}
