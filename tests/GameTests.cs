using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    [Fact]
    public void LoadingRequestsTheAdsThenShowsTheBannerAndOpensHomeAfter120Frames()
    {
        Play.Begin();
        Play.Frames(119);
        Assert.Contains("HandleAdLoaded", Play.Log);
        Assert.Contains("HandleInterstitialLoaded", Play.Log);
        Assert.True(GoogleMobileAds.Api.RewardBasedVideoAd.Instance.IsLoaded());
        Assert.DoesNotContain("Banner ad shows", Play.Log);
        Assert.Equal(Scenes.Loading, SceneManager.GetActiveScene().name);
        Play.Frames(1);
        Assert.Contains("Banner ad shows", Play.Log);
        Assert.Equal(Scenes.Home, SceneManager.GetActiveScene().name);
    }
}
