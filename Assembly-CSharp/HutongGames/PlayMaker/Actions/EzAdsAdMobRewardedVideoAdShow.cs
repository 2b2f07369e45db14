/*
 * Wraps a request to show a rewarded video as a PlayMaker state action. With Finish Immediately
 * true it only calls RewardedVideoAdShow on the shared EzAds instance and finishes. Otherwise,
 * before the show call, it subscribes a handler for each ad callback whose event is set. The first
 * of those callbacks to arrive removes every handler and sends its own event. OnExit also removes
 * them if the state is left first.
 */
using HutongGames.PlayMaker;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("EzAds")]
    [Tooltip("Show a rewarded video ad.")]
    public class EzAdsAdMobRewardedVideoAdShow : FsmStateAction {

        [UIHint(UIHint.FsmBool)]
        [Tooltip("After calling show ad immediately send a FINISHED event.")]
        public FsmBool finishImmediately;

        [UIHint(UIHint.FsmEvent)]
        [Tooltip("Event triggered when the rewarded video ad is opened.")]
        public FsmEvent adOpeningEvent;

        [UIHint(UIHint.FsmEvent)]
        [Tooltip("Event triggered when the rewarded video ad starts playing")]
        public FsmEvent adStartedEvent;

        [UIHint(UIHint.FsmEvent)]
        [Tooltip("Event triggered when the rewarded video ad was viewed entirely and the user should be rewarded.")]
        public FsmEvent adRewardedEvent;

        [UIHint(UIHint.FsmEvent)]
        [Tooltip("Event triggered when an ad click caused the user to leave the application.")]
        public FsmEvent adLeavingApplicationEvent;

        [UIHint(UIHint.FsmEvent)]
        [Tooltip("Event triggered when the rewarded video ad is closed.")]
        public FsmEvent adClosedEvent;

        [UIHint(UIHint.Description)]
        [ActionSection("Show Rewarded Video Ad Callbacks")]
        public string callbackDescripton = "Events triggered ONLY if Finish Immediately is FALSE.\nOnly one ad event (the first) can be caught by this action!";

        /// <summary>
        /// Defaults to finishing immediately with no events set, which passes ErrorCheck without
        /// further setup.
        /// </summary>
        public override void Reset() {
            base.Reset();

            finishImmediately = new FsmBool() {
                UseVariable = false,
                Value = true
            };

            adOpeningEvent = null;
            adStartedEvent = null;
            adRewardedEvent = null;
            adLeavingApplicationEvent = null;
            adClosedEvent = null;
        }

        /// <summary>
        /// In waiting mode at least one of the five events must be set, or no callback could end
        /// the wait. With Finish Immediately true, all five are cleared as a side effect of the
        /// check.
        /// </summary>
        public override string ErrorCheck() {
            if (!finishImmediately.Value) {
                if (adOpeningEvent == null && 
                    adStartedEvent == null &&
                    adRewardedEvent == null &&
                    adLeavingApplicationEvent == null &&
                    adClosedEvent == null) {
                    return "At least one event must be configured when Finish Immediately is false!";
                }
            } else {
                adOpeningEvent = null;
                adStartedEvent = null;
                adRewardedEvent = null;
                adLeavingApplicationEvent = null;
                adClosedEvent = null;
            }

            return null;
        }

        public override void OnEnter() {
            if (!finishImmediately.Value) {
                AddListeners();
            }
         
            // The show call comes after subscribing, so callbacks raised during it still find
            // their handlers.
            EzAds.Instance.RewardedVideoAdShow();

            if (finishImmediately.Value) {
                Finish();
            }
        }

        // A state left before a callback arrives takes its listeners with it.
        public override void OnExit() {
            RemoveListeners();
        }

        #region Listeners

        /// <summary>
        /// A callback is subscribed only when its event is set, so ad callbacks without a
        /// configured event have no handler here.
        /// </summary>
        private void AddListeners() {
            if (adOpeningEvent != null) {
                EzAds.Instance.RewardedVideoAdAddCallback(EzAds.AdCallback.OnAdOpening, RewardedVideoAdOpening);
            }
            if (adStartedEvent != null) {
                EzAds.Instance.RewardedVideoAdAddCallback(EzAds.AdCallback.RVideo_OnAdStarted, RewardedVideoAdStarted);
            }
            if (adRewardedEvent != null) {
                EzAds.Instance.RewardedVideoAdAddCallback(EzAds.AdCallback.RVideo_OnAdRewarded, RewardedVideoAdRewarded);
            }
            if (adLeavingApplicationEvent != null) {
                EzAds.Instance.RewardedVideoAdAddCallback(EzAds.AdCallback.OnAdLeavingApplication, RewardedVideoAdLeavingApplication);
            }
            if (adClosedEvent != null) {
                EzAds.Instance.RewardedVideoAdAddCallback(EzAds.AdCallback.OnAdClosed, RewardedVideoAdClosed);
            }
        }

        /// <summary>
        /// Repeats the null checks of AddListeners so it removes the same set of handlers, provided
        /// the event fields do not change while the action waits.
        /// </summary>
        private void RemoveListeners() {
            if (adOpeningEvent != null) {
                EzAds.Instance.RewardedVideoAdRemoveCallback(EzAds.AdCallback.OnAdOpening, RewardedVideoAdOpening);
            }
            if (adStartedEvent != null) {
                EzAds.Instance.RewardedVideoAdRemoveCallback(EzAds.AdCallback.RVideo_OnAdStarted, RewardedVideoAdStarted);
            }
            if (adRewardedEvent != null) {
                EzAds.Instance.RewardedVideoAdRemoveCallback(EzAds.AdCallback.RVideo_OnAdRewarded, RewardedVideoAdRewarded);
            }
            if (adLeavingApplicationEvent != null) {
                EzAds.Instance.RewardedVideoAdRemoveCallback(EzAds.AdCallback.OnAdLeavingApplication, RewardedVideoAdLeavingApplication);
            }
            if (adClosedEvent != null) {
                EzAds.Instance.RewardedVideoAdRemoveCallback(EzAds.AdCallback.OnAdClosed, RewardedVideoAdClosed);
            }
        }

        /// <summary>
        /// Every handler removes all handlers before sending its event, which is why only the first
        /// callback counts. For example, with both Opening and Rewarded configured, if OnAdOpening
        /// arrives first, the opening event is sent and a later RVideo_OnAdRewarded goes unheard by
        /// this action.
        /// </summary>
        public void RewardedVideoAdOpening() {
            RemoveListeners();
            Fsm.Event(adOpeningEvent);
        }

        public void RewardedVideoAdStarted() {
            RemoveListeners();
            Fsm.Event(adStartedEvent);
        }

        public void RewardedVideoAdRewarded() {
            RemoveListeners();
            Fsm.Event(adRewardedEvent);
        }

        public void RewardedVideoAdLeavingApplication() {
            RemoveListeners();
            Fsm.Event(adLeavingApplicationEvent);
        }

        public void RewardedVideoAdClosed() {
            RemoveListeners();
            Fsm.Event(adClosedEvent);
        }

        #endregion
    }
}
