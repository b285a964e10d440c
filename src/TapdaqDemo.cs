/*
 * Declares shared enums for easing, tween looping, ad sizes and ad types, and the delegate
 * signatures for ad events and simple callbacks.
 */
using UnityEngine;

public enum EaseType
{
	Linear,EaseInQuad,EaseOutQuad
}

public delegate void AdAvailableDelegate(AdTypes ad, AdSizes size);
public delegate void TapdaqReadyDelegate();
public delegate void RewardUserDelegate(Tapdaq.TDVideoReward ad);
public delegate void BasicCallBack();

public enum TweenType
{
	Once,Loop,PingPong
}
public enum AdSizes{
	Small,Medium,Large
}
public enum AdTypes{
	CPOverAll,CPCategory,Video,Interstitial,Rewarded
}
