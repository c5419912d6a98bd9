/*
 * Tracks which Player-tagged item sits in this trigger, saves its number as CurrentPlayer and
 * doubles its scale until it leaves.
 */
using UnityEngine;

public class DetectMap : MonoBehaviour
{
	public static DetectMap Instance;
    public string PlayerDetectName;
	void Start () {
        Instance = this;
	}
    void OnTriggerStay2D(Collider2D other)
    {
        PlayerDetectName = other.tag;
        // The tag must be Player followed by digits: a tag of Player3 saves 3.
        PlayerPrefs.SetInt("CurrentPlayer", int.Parse(PlayerDetectName.Substring("Player".Length)));
        other.GetComponent<RectTransform>().localScale = new Vector2(2, 2);
    }
    void OnTriggerExit2D(Collider2D other)
    {
        other.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
    }
}
