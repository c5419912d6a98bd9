/*
 * Controls the player. Start publishes the instance, restores time speed and picks the sprite for
 * the saved character. Update runs a click state machine: WaitToClick holds the body kinematic
 * until the first press, then launches it and moves to StartGame, where every held frame sets a
 * diagonal climb toward the pressed side of the screen. PlayerDead, called by enemy shots, counts
 * deaths for ads, triggers camera and level reactions, stops input and hides the player. Touching
 * a Coin collects it.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : MonoBehaviour
{
    public Rigidbody2D _rb;
    enum StateMove
    {
        Donothing, MoveLeft, MoveRight
    }

    StateMove _CurrentState;

    enum StateClick
    {
        WaitToClick, StartGame, DoNothing

    }
    /// <summary>
    /// Start sets this, and the gun and enemy shot scripts reach the player through it.
    /// </summary>
    public static PlayerController Instance;
    StateClick _CurrentClick;
    public Sprite[] _image;
    public SpriteRenderer _mysprite;
    /// <summary>
    /// Scale for the move velocity; with the default of 50, a left move gives (-12.5, 50).
    /// </summary>
    public float Speed = 50;
    void Start()
    {
        // Time.timeScale is global, so resetting it here keeps any earlier change from carrying
        // into play.
        Time.timeScale = 1;
        Application.targetFrameRate = 200;
        Instance = this;
        _CurrentClick = StateClick.WaitToClick;
        _CurrentState = StateMove.Donothing;
        // A CurrentPlayer value from 1 to 12 picks _image[0] to _image[11]; a missing key reads as
        // 0, and 0 or any other value keeps the sprite set in the scene.
        switch (PlayerPrefs.GetInt("CurrentPlayer"))
        {
            case 1:
                _mysprite.sprite = _image[0];
                break;
            case 2:
                _mysprite.sprite = _image[1];
                break;
            case 3:
                _mysprite.sprite = _image[2];
                break;
            case 4:
                _mysprite.sprite = _image[3];
                break;
            case 5:
                _mysprite.sprite = _image[4];
                break;
            case 6:
                _mysprite.sprite = _image[5];
                break;
            case 7:
                _mysprite.sprite = _image[6];
                break;
            case 8:
                _mysprite.sprite = _image[7];
                break;
            case 9:
                _mysprite.sprite = _image[8];
                break;
            case 10:
                _mysprite.sprite = _image[9];
                break;
            case 11:
                _mysprite.sprite = _image[10];
                break;
            case 12:
                _mysprite.sprite = _image[11];
                break;
            default:
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {
        switch (_CurrentClick)
        {
            case StateClick.WaitToClick:
                // The body is held kinematic every frame until the first press, so physics does
                // not move the player before the game starts.
                _rb.isKinematic = true;
                if (Input.GetMouseButton(0))
                {
                    // A press at or left of the camera's centre in world x moves the player left;
                    // otherwise it moves right.
                    if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Camera.main.transform.position.x <= 0)
                    {
                        _CurrentState = StateMove.MoveLeft;
                    }
                    else
                    {
                        _CurrentState = StateMove.MoveRight;
                    }
                    switch (_CurrentState)
                    {
                        case StateMove.Donothing:
                            break;
                        case StateMove.MoveLeft:
                            // The velocity is replaced, not added, so each held frame resets the
                            // diagonal climb to the same speed.
                            _rb.velocity = new Vector3(-0.25f, 1) * Speed;
                            break;
                        case StateMove.MoveRight:
                            _rb.velocity = new Vector3(0.25f, 1) * Speed;
                            break;
                        default:
                            break;
                    }

                    _CurrentClick = StateClick.StartGame;
                    // Physics is switched on only after the first velocity has been set.
                    _rb.isKinematic = false;
                }

                break;

            case StateClick.StartGame:

                // Releasing the press leaves the last velocity to physics until the next press.
                if (Input.GetMouseButton(0))
                {
                    if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Camera.main.transform.position.x <= 0)
                    {
                        _CurrentState = StateMove.MoveLeft;
                    }
                    else
                    {
                        _CurrentState = StateMove.MoveRight;
                    }
                    switch (_CurrentState)
                    {
                        case StateMove.Donothing:
                            break;
                        case StateMove.MoveLeft:
                            _rb.velocity = new Vector3(-0.25f, 1) * Speed;
                            break;
                        case StateMove.MoveRight:
                            _rb.velocity = new Vector3(0.25f, 1) * Speed;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    
                }
                break;
            case StateClick.DoNothing:
                break;
        }
    }
    public void PlayerDead()
    {
        
        // The death count is a static on WaitLoadGame, so it survives scene loads; every third
        // death shows an interstitial, requests the next one and restarts the count.
        WaitLoadGame.CountDead++;
        if (WaitLoadGame.CountDead>=3)
        {
            WaitLoadGame.ads.ShowInterstitial();
            WaitLoadGame.ads.RequestInterstitial();
            WaitLoadGame.CountDead = 0;
        }
        CameraShake.Instance.Shake();
        CheckDestroy.Instance.isCheck = false;
        CameraMoveFloowPlayer.Instance.Setstate();
        // DoNothing makes Update ignore input from now on, and re-enabling the object does not
        // clear it because Start runs only once.
        _CurrentClick = StateClick.DoNothing;
        dontdetroyOb._audioGameover.Play();
        gameObject.SetActive(false);
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        // A coin raises the count, plays the pickup sound from the shared audio holder, and is
        // destroyed.
        if (other.tag == "Coin")
        {
            CoinController.Instance.AddCoin();
            dontdetroyOb._audioGetItem.Play();
            Destroy(other.gameObject);
        }
    }
}
