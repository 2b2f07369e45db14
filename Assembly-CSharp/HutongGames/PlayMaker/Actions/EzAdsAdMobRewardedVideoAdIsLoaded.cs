/*
 * Checks once, on entering the state, whether EzAds reports a rewarded video ad as loaded and
 * sends the loaded or not-loaded event accordingly. Both events are required fields and Finish is
 * never called, so the state only moves on through one of those events.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;

using Dalralia.Ads;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("EzAds")]
	[Tooltip("Check if a rewarded vide ad is available to be shown.")]
	public class EzAdsAdMobRewardedVideoAdIsLoaded : FsmStateAction
	{
		[RequiredField]
		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered if the rewarded video ad is available.")]
		public FsmEvent adLoadedEvent;

		[RequiredField]
		[UIHint(UIHint.FsmEvent)]
		[Tooltip("Event triggered if the rewarded video ad is NOT available.")]
		public FsmEvent adNotLoadedEvent;

		public override void Reset()
		{
			base.Reset();
			adLoadedEvent = null;
			adNotLoadedEvent = null;
		}

		// Code that runs on entering the state.
		public override void OnEnter()
		{
            // The check reads the current state only; nothing here starts a load, so a not-loaded
            // result stays until another action requests one.
            if (EzAds.Instance.RewardedVideoAdIsLoaded())
            {
                Fsm.Event(adLoadedEvent);
            }
            else
            {
                Fsm.Event(adNotLoadedEvent);
            }
		}
    } // class EzAdsAdMobRewardedVideoAdIsLoaded
} // namespace
