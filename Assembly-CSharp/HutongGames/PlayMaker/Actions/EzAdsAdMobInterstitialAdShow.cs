/*
 * Shows an interstitial ad through the shared EzAds instance when the state is entered. With
 * Finish Immediately set, the action finishes straight away; otherwise it hooks just the opening,
 * leaving-application and closed callbacks that have events assigned, and the first of them to
 * fire unhooks them all and sends its own event. Since AddListeners and RemoveListeners check the
 * same fields, the set hooked matches the set removed while the event fields stay as they are.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EzAds")]
	[Tooltip("Show an interstitial ad.")]
	public class EzAdsAdMobInterstitialAdShow : FsmStateAction
	{
		[UIHint(UIHint.FsmBool)]
		[Tooltip("After calling show ad immediately send a FINISHED event.")]
		public FsmBool finishImmediately;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the interstitial ad is opened.")]
		public FsmEvent adOpeningEvent;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when an ad click caused the user to leave the application.")]
		public FsmEvent adLeavingApplicationEvent;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the interstitial ad is closed.")]
		public FsmEvent adClosedEvent;

        [ActionSection("Show Interstitial Ad Callbacks")]
        [UIHint(UIHint.Description)]
        public string callbackDescripton = "Events triggered ONLY if Finish Immediately is FALSE.\nOnly one ad event (the first) can be caught by this action!";


        public override void Reset()
		{
			base.Reset();
			finishImmediately = new FsmBool { UseVariable = false, Value = true };
			adOpeningEvent = null;
			adLeavingApplicationEvent = null;
			adClosedEvent = null;
		}

		public override void OnEnter()
		{
			if (!finishImmediately.Value)
			{
				AddListeners();
			}
			EzAds.Instance.InterstitialAdShow();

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
			// Each callback is hooked only if its event is set, so ad events without an assigned
			// event are not observed; with only adClosedEvent set, the state waits past the
			// opening until the ad closes.
			if (adOpeningEvent != null)
			{
				EzAds.Instance.InterstitialAdAddCallback(EzAds.AdCallback.OnAdOpening, InterstitialAdOpening);
			}

			if (adLeavingApplicationEvent != null)
			{
				EzAds.Instance.InterstitialAdAddCallback(EzAds.AdCallback.OnAdLeavingApplication, InterstitialAdLeavingApplication);
			}

			if (adClosedEvent != null)
			{
				EzAds.Instance.InterstitialAdAddCallback(EzAds.AdCallback.OnAdClosed, InterstitialAdClosed);
			}
		}

		private void RemoveListeners()
		{
			if (adOpeningEvent != null)
			{
				EzAds.Instance.InterstitialAdRemoveCallback(EzAds.AdCallback.OnAdOpening, InterstitialAdOpening);
			}

			if (adLeavingApplicationEvent != null)
			{
				EzAds.Instance.InterstitialAdRemoveCallback(EzAds.AdCallback.OnAdLeavingApplication, InterstitialAdLeavingApplication);
			}

			if (adClosedEvent != null)
			{
				EzAds.Instance.InterstitialAdRemoveCallback(EzAds.AdCallback.OnAdClosed, InterstitialAdClosed);
			}
		}

		private void InterstitialAdOpening()
		{
			// All callbacks are removed before the event is sent, so for an ad that opens and
			// later closes, only the opening event is sent when both are assigned.
			RemoveListeners();
			Fsm.Event(adOpeningEvent);
		}

		public void InterstitialAdLeavingApplication()
		{
			RemoveListeners();
			Fsm.Event(adLeavingApplicationEvent);
		}

		public void InterstitialAdClosed()
		{
			RemoveListeners();
			Fsm.Event(adClosedEvent);
		}

		public override string ErrorCheck()
		{
			// Any single assigned event satisfies the waiting mode; in immediate mode the three
			// events are cleared because no callback would use them.
			if (finishImmediately.Value == false)
			{
				// at least one event must be configured
				if (adOpeningEvent == null && adLeavingApplicationEvent == null && adClosedEvent == null)
				{
					return "At least one event must be configured when Finish Immediately is false!";
				}
			}
			else
			{
				adOpeningEvent = null;
				adLeavingApplicationEvent = null;
				adClosedEvent = null;
			}

			return null;
		}
	} // class EzAdsAdMobInterstitialAdShow
} // namespace
