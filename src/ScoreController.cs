/*
 * Shows and spends the coin total saved under the CoinPlayer key, and Start publishes Instance and
 * displays the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreController : MonoBehaviour
{
    public static ScoreController Instance;
    public Text _txtUI;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        _txtUI.text = PlayerPrefs.GetInt("CoinPlayer").ToString();
    }
    /// <summary>
    /// Reads, subtracts, saves and displays with no lower bound, so 10 coins minus 25 stores -15.
    /// </summary>
    public void SubCoin(int Value)
    {
        int coins = PlayerPrefs.GetInt("CoinPlayer");
        coins -= Value;
        PlayerPrefs.SetInt("CoinPlayer", coins);
        _txtUI.text = coins.ToString();
    }
}
