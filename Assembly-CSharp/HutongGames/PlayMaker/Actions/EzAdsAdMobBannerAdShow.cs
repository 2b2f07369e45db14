/*
 * Shows the banner through the shared EzAds instance when the state is entered. With Finish
 * Immediately set, the action finishes right away; otherwise it hooks only those of the opening,
 * leaving-application and closed callbacks whose events are assigned, and the first one to fire
 * unhooks them all and sends its event. AddListeners and RemoveListeners test the same fields, so
 * they add and remove the same set as long as the event fields stay unchanged in between.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EzAds")]
	[Tooltip("Show an AdMob banner ad.")]
	public class EzAdsAdMobBannerAdShow : FsmStateAction
	{
		[UIHint(UIHint.FsmBool)]
		[Tooltip("After calling show ad immediately send a FINISHED event.")]
		public FsmBool finishImmediately;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the banner ad is clicked.")]
		public FsmEvent adOpeningEvent;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when an ad click caused the user to leave the application.")]
		public FsmEvent adLeavingApplicationEvent;

		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered when the user returns to the application after an ad click.")]
		public FsmEvent adClosedEvent;

        [ActionSection("Show Banner Ad Callbacks")]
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

			EzAds.Instance.BannerAdShow();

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
			// An unassigned event gets no callback, so that ad event is ignored while the state
			// waits; with only adClosedEvent set, for example, an opening passes unseen and the
			// state waits for the close.
			if (adOpeningEvent != null)
			{
				EzAds.Instance.BannerAdAddCallback(EzAds.AdCallback.OnAdOpening, BannerAdOpening);
			}

			if (adLeavingApplicationEvent != null)
			{
				EzAds.Instance.BannerAdAddCallback(EzAds.AdCallback.OnAdLeavingApplication, BannerAdLeavingApplication);
			}

			if (adClosedEvent != null)
			{
				EzAds.Instance.BannerAdAddCallback(EzAds.AdCallback.OnAdClosed, BannerAdClosed);
			}
		}

		private void RemoveListeners()
		{
			if (adOpeningEvent != null)
			{
				EzAds.Instance.BannerAdRemoveCallback(EzAds.AdCallback.OnAdOpening, BannerAdOpening);
			}

			if (adLeavingApplicationEvent != null)
			{
				EzAds.Instance.BannerAdRemoveCallback(EzAds.AdCallback.OnAdLeavingApplication, BannerAdLeavingApplication);
			}

			if (adClosedEvent != null)
			{
				EzAds.Instance.BannerAdRemoveCallback(EzAds.AdCallback.OnAdClosed, BannerAdClosed);
			}
		}

		public void BannerAdOpening()
		{
			// Removing every hooked callback first is what lets only one ad event through: for a
			// click that opens, leaves the app and then closes, only the opening event is sent if
			// it was assigned.
			RemoveListeners();
			Fsm.Event(adOpeningEvent);
		}

		public void BannerAdLeavingApplication()
		{
			RemoveListeners();
			Fsm.Event(adLeavingApplicationEvent);
		}

		public void BannerAdClosed()
		{
			RemoveListeners();
			Fsm.Event(adClosedEvent);
		}

		public override string ErrorCheck()
		{
			// Unlike loading, one assigned event is enough when waiting; in immediate mode all
			// three are cleared since no callback would use them.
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
	} // class EzAdsAdMobBannerAdShow
} // namespace
