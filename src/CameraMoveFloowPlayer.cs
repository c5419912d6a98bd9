using UnityEngine;

/// <summary>
/// Keeps the main camera at the player's height plus Offset but never moves it down, so the
/// CheckDestroy zone at the bottom of the view can reach a player who falls.
/// </summary>
public class CameraMoveFloowPlayer : MonoBehaviour
{
    public static CameraMoveFloowPlayer Instance;
    public Transform Player;
    public float Offset;
    public GameObject GameOver;
    enum StateCamera
    {
        FollowPlayer,
        StopFollow
    }
    StateCamera _currentState;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        _currentState = StateCamera.FollowPlayer;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateCamera.FollowPlayer:
                Vector3 pos = transform.position;
                if (Player.position.y + Offset > pos.y)
                {
                    pos.y = Player.position.y + Offset;
                    transform.position = pos;
                }
                break;
            case StateCamera.StopFollow:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Stops the following and shows the game-over panel, whose OnEnable then runs.
    /// </summary>
    public void Setstate()
    {
        _currentState = StateCamera.StopFollow;
        GameOver.SetActive(true);
    }
}
