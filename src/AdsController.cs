/*
 * Shares one instance that shows ads through Advertisement when a placement is ready and does
 * nothing otherwise. Only a Finished result of the rewarded placement invokes onVideoFinished; the
 * plain video gets no callback.
 */
using System;
using UnityEngine.Advertisements;

public class AdsController
{
    private static AdsController _instance = new();
    public Action onVideoFinished;

    public static AdsController Instance()
    {
        return _instance;
    }

    public bool API_IsRewardedVideoReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }

    public void TryToShowVideoBanner()
    {
        if (API_IsRewardedVideoReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished)
                    {
                        // Invoked without a null check, so set it before showing.
                        onVideoFinished();
                    }
                }
            });
        }
    }

    public void TryToShowLargeBanner()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }
}
