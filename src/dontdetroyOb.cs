/*
 * Publishes three sounds as statics for other scripts and keeps this holder alive across scene
 * loads.
 */
using UnityEngine;

public class dontdetroyOb : MonoBehaviour {
    public static AudioSource _audioGetItem;
    public static AudioSource _audioClick;
    public static AudioSource _audioGameover;
    public AudioSource[] _audio;
	// Use this for initialization
	void Start () {
        // The order in _audio matters (item pickup, click, game over), and the array needs at
        // least three entries.
        _audioGetItem = _audio[0];
        _audioClick = _audio[1];
        _audioGameover = _audio[2];
        DontDestroyOnLoad(this.gameObject);
    }
}
