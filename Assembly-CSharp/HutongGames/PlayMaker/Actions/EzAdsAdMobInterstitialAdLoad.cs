/*
 * Requests an interstitial ad load from the shared EzAds instance when the state is entered. If
 * Finish Immediately is true, the action finishes right after the request; if false, it first
 * hooks the loaded and failed-to-load callbacks and waits, and whichever fires first unhooks both
 * and sends its event. OnExit unhooks them too, so leaving the state early drops the wait, and
 * ErrorCheck requires both events when waiting.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EzAds")]
	[Tooltip("Load an interstitial ad")]
	public class EzAdsAdMobInterstitialAdLoad : FsmStateAction
	{
		[UIHint(UIHint.FsmBool)]
		[Tooltip("After calling load ad immediately send a FINISHED event.")]
		public FsmBool finishImmediately;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the interstitial ad is successfully loaded.")]
		public FsmEvent adLoadedEvent;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the interstitial ad fails to load.")]
		public FsmEvent adFailedToLoadEvent;

        [ActionSection("Load Interstitial Ad Callbacks")]
        [UIHint(UIHint.Description)]
        public string callbackDescripton = "Events triggered ONLY if Finish Immediately is FALSE";


        public override void Reset()
		{
			base.Reset();
			// Defaults to a fixed true value, so the action works without any events assigned.
			finishImmediately = new FsmBool { UseVariable = false, Value = true };
			adLoadedEvent = null;
			adFailedToLoadEvent = null;
		}

		public override void OnEnter()
		{
			// The callbacks are hooked before InterstitialAdLoad so that a result reported during
			// the call is not missed.
			if (!finishImmediately.Value)
			{
				AddListeners();
			}

			EzAds.Instance.InterstitialAdLoad();

			if (finishImmediately.Value)
			{
				Finish();
			}
		}

		// A state left before a callback arrives takes its listeners with it.
		public override void OnExit()
		{
			RemoveListeners();
		}

		private void AddListeners()
		{
			// Add listeners for all ad callbacks so we can respond to all
			EzAds.Instance.InterstitialAdAddCallback(EzAds.AdCallback.OnAdLoaded, InterstitialAdLoaded);
			EzAds.Instance.InterstitialAdAddCallback(EzAds.AdCallback.OnAdFailedToLoad, InterstitialAdFailedToLoad);
		}

		private void RemoveListeners()
		{
			EzAds.Instance.InterstitialAdRemoveCallback(EzAds.AdCallback.OnAdLoaded, InterstitialAdLoaded);
			EzAds.Instance.InterstitialAdRemoveCallback(EzAds.AdCallback.OnAdFailedToLoad, InterstitialAdFailedToLoad);
		}

		public void InterstitialAdLoaded()
		{
			// Unhooking before Fsm.Event means only the first reported result triggers a
			// transition from this action.
			RemoveListeners();
			Fsm.Event(adLoadedEvent);
		}

		public void InterstitialAdFailedToLoad()
		{
			RemoveListeners();
			Fsm.Event(adFailedToLoadEvent);
		}

		public override string ErrorCheck()
		{
			// Both outcomes must lead somewhere when waiting, or the state could hang after that
			// result; in immediate mode the events are cleared as no callback would use them.
			if (finishImmediately.Value == false)
			{
				if (adLoadedEvent == null || adFailedToLoadEvent == null)
				{
					return "You must configure ALL callback events when Finish Immediately is false!";
				}
			}
			else
			{
				adLoadedEvent = null;
				adFailedToLoadEvent = null;
			}

			return null;
		}
	} // class EzAdsAdMobInterstitialAdLoad
} // namespace
