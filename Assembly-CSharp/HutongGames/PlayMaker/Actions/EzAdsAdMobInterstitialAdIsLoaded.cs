/*
 * Checks once, on entering the state, whether EzAds reports an interstitial ad as loaded and sends
 * either the loaded or the not-loaded event to match. Both events are required, and the action
 * never calls Finish, so leaving the state depends on one of those events.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EzAds")]
	[Tooltip("Check if an interstitial ad is available to be shown.")]
	public class EzAdsAdMobInterstitialAdIsLoaded : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered if the interstitial ad is available.")]
		public FsmEvent adLoadedEvent;

		[RequiredField]
		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered if the interstitial ad is NOT available.")]
		public FsmEvent adNotLoadedEvent;

		public override void Reset()
		{
			base.Reset();
			adLoadedEvent = null;
			adNotLoadedEvent = null;
		}

		public override void OnEnter()
		{
            if (EzAds.Instance.InterstitialAdIsLoaded())
            {
                Fsm.Event(adLoadedEvent);
            }
            else
            {
                Fsm.Event(adNotLoadedEvent);
            }
		}
	} // class EzAdsAdMobInterstitialAdIsLoaded
} // namespace
