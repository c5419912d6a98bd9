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
        int temb = PlayerPrefs.GetInt("CoinPlayer");
        _txtUI.text = temb.ToString();
    }
    /// <summary>
    /// Value is not checked against the balance, so the saved "CoinPlayer" total can go below zero.
    /// </summary>
    public void SubCoin(int Value)
    {
        int temb = PlayerPrefs.GetInt("CoinPlayer");
        temb -= Value;
        PlayerPrefs.SetInt("CoinPlayer", temb);
        _txtUI.text = temb.ToString();
    }
}
