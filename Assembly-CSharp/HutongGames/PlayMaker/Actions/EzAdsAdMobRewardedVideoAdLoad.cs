/*
 * Wraps a rewarded video load request as a PlayMaker state action. OnEnter starts the load on the
 * shared EzAds instance and then either finishes at once or waits. In the waiting mode it
 * subscribes two handlers before the request. Whichever of loaded or failed-to-load arrives first
 * unsubscribes both and sends its configured event to the state machine. OnExit also unsubscribes,
 * so leaving the state early keeps the handlers from firing later.
 */
using HutongGames.PlayMaker;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions {
    [ActionCategory("EzAds")]
    [Tooltip("Load a rewarded video ad.")]
    public class EzAdsAdMobRewardedVideoAdLoad : FsmStateAction {

        [UIHint(UIHint.FsmBool)]
        [Tooltip("After calling load ad immediately send a FINISHED event.")]
        public FsmBool finishImmediately;

        [UIHint(UIHint.FsmEvent)]
        [Tooltip("Event triggered when the rewarded video ad is successfully loaded.")]
        public FsmEvent adLoadedEvent;

        [UIHint(UIHint.FsmEvent)]
        [Tooltip("Event triggered when the rewarded video ad fails to load.")]
        public FsmEvent adFailedToLoadEvent;

        [UIHint(UIHint.Description)]
        [ActionSection("Load Rewarded Video Ad Callbacks")]
        public string callbackDescripton = "Events triggered ONLY if Finish Immediately is FALSE";

        public override void Reset() {
            base.Reset();

            // Defaults to finishing immediately with no events, which passes ErrorCheck without
            // further setup.
            finishImmediately = new FsmBool() {
                UseVariable = false,
                Value = true
            };

            adLoadedEvent = null;
            adFailedToLoadEvent = null;
        }

        /// <summary>
        /// Besides validating, this clears both events whenever Finish Immediately is true. In
        /// waiting mode both must be set, because either outcome can end the wait.
        /// </summary>
        public override string ErrorCheck() {
            if (!finishImmediately.Value) {
                if (adLoadedEvent == null || adFailedToLoadEvent == null) {
                    return "You must configure ALL callback events when Finish Immediately is false!";
                }
            } else {
                adLoadedEvent = null;
                adFailedToLoadEvent = null;
            }

            return null;
        }

        public override void OnEnter() {
            // Listeners are added before the load call, so a result reported during that call is
            // still caught.
            if (!finishImmediately.Value) {
                AddListeners();
            }
            EzAds.Instance.RewardedVideoAdLoad();

            if (finishImmediately.Value) {
                Finish();
            }
        }

        // A state left before a callback arrives takes its listeners with it.
        public override void OnExit() {
            RemoveListeners();
        }

        #region Listeners

        private void AddListeners() {
            EzAds.Instance.RewardedVideoAdAddCallback(EzAds.AdCallback.OnAdLoaded, RewardedVideoAdLoaded);
            EzAds.Instance.RewardedVideoAdAddCallback(EzAds.AdCallback.OnAdFailedToLoad, RewardedVideoAdFailedToLoad);
        }

        private void RemoveListeners() {
            EzAds.Instance.RewardedVideoAdRemoveCallback(EzAds.AdCallback.OnAdLoaded, RewardedVideoAdLoaded);
            EzAds.Instance.RewardedVideoAdRemoveCallback(EzAds.AdCallback.OnAdFailedToLoad, RewardedVideoAdFailedToLoad);
        }

        public void RewardedVideoAdLoaded() {
            // Removing the listeners first means the other outcome, if it also arrives, reaches no
            // handler and cannot send a second event.
            RemoveListeners();
            Fsm.Event(adLoadedEvent);
        }

        public void RewardedVideoAdFailedToLoad() {
            RemoveListeners();
            Fsm.Event(adFailedToLoadEvent);
        }
        #endregion
    }
}
