/*
 * Each time this panel is enabled, it shows the tam count from DistanceOfPlayController, updates
 * the HighScore saved in PlayerPrefs, and decides whether to offer the ad button.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreController : MonoBehaviour
{
    public Text _hightScoretxt;
    public Text _currentScore;
    public GameObject ViewADs;
    private void OnEnable()
    {
        WaitLoadGame.CountShowAds += 1;
        // The offer appears from the second enable onward, and only when some network is
        // reachable; CoinController.AddCoinViewAds sets the counter back to 0.
        if (WaitLoadGame.CountShowAds >= 2)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                ViewADs.SetActive(true);
            }
            else
            {
                ViewADs.SetActive(false);
            }
        }
        else
        {
            ViewADs.SetActive(false);
        }
        _currentScore.text = DistanceOfPlayController.Instance.tam.ToString();
        if (PlayerPrefs.HasKey("HighScore"))
        {
            Debug.Log(DistanceOfPlayController.Instance.tam);
            // A tie also rewrites the saved value: with 12 saved, a tam of 15 stores and shows 15,
            // while a tam of 10 shows 12.
            if (PlayerPrefs.GetInt("HighScore") <= DistanceOfPlayController.Instance.tam)
            {
                PlayerPrefs.SetInt("HighScore", DistanceOfPlayController.Instance.tam);
                _hightScoretxt.text = DistanceOfPlayController.Instance.tam.ToString();
            }
            else
            {
                _hightScoretxt.text = PlayerPrefs.GetInt("HighScore").ToString();
            }
        }
        else
        {
            PlayerPrefs.SetInt("HighScore", DistanceOfPlayController.Instance.tam);
            _hightScoretxt.text = DistanceOfPlayController.Instance.tam.ToString();
        }
    }
}
