/*
 * Requests a banner ad load from the shared EzAds instance when the state is entered. With Finish
 * Immediately set, the action finishes straight after the request; otherwise it first hooks the
 * loaded and failed-to-load callbacks and stays active until one of them fires, which unhooks both
 * and sends the matching event. OnExit unhooks them as well, and ErrorCheck requires both events
 * in the waiting mode.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EzAds")]
	[Tooltip("Load an AdMob banner ad.")]
	public class EzAdsAdMobBannerAdLoad : FsmStateAction
	{
		[UIHint(UIHint.FsmBool)]
		[Tooltip("After calling load ad immediately send a FINISHED event.")]
		public FsmBool finishImmediately;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the banner ad is successfully loaded ")]
		public FsmEvent adLoadedEvent;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the banner ad fails to load.")]
		public FsmEvent adFailedToLoadEvent;

        [ActionSection("Load Banner Ad Callbacks")]
        [UIHint(UIHint.Description)]
        public string callbackDescripton = "Events triggered ONLY if Finish Immediately is FALSE";


        public override void Reset()
		{
			base.Reset();
			// A fresh action defaults to a fixed true value, so it finishes at once and needs no
			// events until this is switched off.
			finishImmediately = new FsmBool { UseVariable = false, Value = true };
			adLoadedEvent = null;
			adFailedToLoadEvent = null;
		}

		// Code that runs on entering the state.
		public override void OnEnter()
		{
			// Hooking the callbacks before the load request means a result raised during or soon
			// after the call already finds this action listening.
			if (!finishImmediately.Value)
			{
				AddListeners();
			}
			
			EzAds.Instance.BannerAdLoad();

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
			EzAds.Instance.BannerAdAddCallback(EzAds.AdCallback.OnAdLoaded, BannerAdLoaded);
			EzAds.Instance.BannerAdAddCallback(EzAds.AdCallback.OnAdFailedToLoad, BannerAdFailedToLoad);
		}

		private void RemoveListeners()
		{
			EzAds.Instance.BannerAdRemoveCallback(EzAds.AdCallback.OnAdLoaded, BannerAdLoaded);
			EzAds.Instance.BannerAdRemoveCallback(EzAds.AdCallback.OnAdFailedToLoad, BannerAdFailedToLoad);
		}

		public void BannerAdLoaded()
		{
			// Unhooking both callbacks before sending the event limits the action to the first
			// result, so a later load or failure is not routed here again.
			RemoveListeners();
			Fsm.Event(adLoadedEvent);
		}

		public void BannerAdFailedToLoad()
		{
			RemoveListeners();
			Fsm.Event(adFailedToLoadEvent);
		}

		public override string ErrorCheck()
		{
			// In waiting mode a missing event would leave one outcome with nowhere to go, so both
			// are demanded; in immediate mode the events are cleared because no callback would use
			// them.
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
	} // class EzAdsAdMobBannerAdLoad
} // namespace
