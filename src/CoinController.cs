/*
 * Keeps the coin total in PlayerPrefs under CoinPlayer and mirrors it in _txtCoin; AddCoin adds
 * one per call, and AddCoinViewAds adds 100 after its rewarded-video calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinController : MonoBehaviour
{
    public int temb;
    public static CoinController Instance;
    public GameObject viewAds;

    public Text _txtCoin;
    // Use this for initialization
    void Start()
    {
        temb = 0;
        Instance = this;
        _txtCoin.text = PlayerPrefs.GetInt("CoinPlayer").ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void AddCoin()
    {
        // temb counts AddCoin calls since Start, while the saved total carries over between runs.
        temb += 1;
        int coins = PlayerPrefs.GetInt("CoinPlayer");
        coins += 1;
        PlayerPrefs.SetInt("CoinPlayer", coins);
        _txtCoin.text = coins.ToString();
    }
    public void AddCoinViewAds()
    {
        WaitLoadGame.ads.ShowRewardBasedVideo();
        WaitLoadGame.ads.RequestRewardBasedVideo();
        int coins = PlayerPrefs.GetInt("CoinPlayer");
        coins += 100;
        PlayerPrefs.SetInt("CoinPlayer", coins);
        _txtCoin.text = coins.ToString();
        // Resets the counter that HighScoreController raises, so the ad offer stays hidden until
        // that counter climbs back to 2.
        WaitLoadGame.CountShowAds = 0;
        viewAds.SetActive(false);
    }
}
