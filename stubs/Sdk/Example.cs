// Stand-in for the ad SDK's rewarded-ad helper (Example): no ad is shown; a loaded reward ad is
// granted at once.
using System;
using UnityEngine;

public class Example
{
    public static Example Instance { get; } = new Example();

    public void LoadRewardAd()
    {
        Debug.Log("reward ad loaded");
    }

    public void showReward(Action onReward)
    {
        Debug.Log("reward ad shown");
        onReward?.Invoke();
    }
}
