/*
 * An obstacle that starts idle and, once the player is within reach, picks one of two behaviours
 * for good: constant spinning, or spinning while its scale swings between 0.8 and 1.5. A
 * Player-tagged collider entering its trigger calls PlayerDead.
 */
using UnityEngine;

public class EnemyRotateScale1 : MonoBehaviour
{
    enum StateRotate
    {
        WaitRotate,
        Rotate,
        RotateScalse
    }
    enum StateScale
    {
        ScaleUP,
        ScaleDown
    }
    StateRotate _currentState;
    StateScale _currentStateScale;
    public float SpeedRotate;
    public float SpeedScale;
    // Use this for initialization
    void Start()
    {
        _currentState = StateRotate.WaitRotate;
        _currentStateScale = StateScale.ScaleDown;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateRotate.WaitRotate:
                // This triggers when the obstacle is less than 8 units above the player.
                if ((transform.position.y - PlayerController.Instance.transform.position.y) < 8)
                {
                    // Random.Range with int arguments excludes 10, so it yields 0 to 9; six of
                    // those ten values choose Rotate, about 60 percent, and the other four choose
                    // RotateScalse.
                    if (Random.Range(0, 10) <= 5)
                    {
                        _currentState = StateRotate.Rotate;
                    }
                    else
                    {
                        _currentState = StateRotate.RotateScalse;
                    }
                }
                break;
            case StateRotate.Rotate:
                transform.Rotate(new Vector3(0, 0, 1) * SpeedRotate * Time.deltaTime);
                break;
            case StateRotate.RotateScalse:
                transform.Rotate(new Vector3(0, 0, 1) * SpeedRotate * Time.deltaTime);
                switch (_currentStateScale)
                {
                    case StateScale.ScaleDown:
                        // Each axis shrinks by half a unit per second, so starting from scale 1
                        // the 0.8 floor is reached after about 0.4 seconds.
                        transform.localScale = new Vector2(transform.localScale.x - Time.deltaTime / 2, transform.localScale.y - Time.deltaTime / 2);
                        if (transform.localScale.x <= 0.8)
                        {
                            _currentStateScale = StateScale.ScaleUP;
                        }
                        break;
                    case StateScale.ScaleUP:
                        transform.localScale = new Vector2(transform.localScale.x + Time.deltaTime / 2, transform.localScale.y + Time.deltaTime / 2);
                        // Growing at the same rate, the trip from 0.8 to 1.5 takes about 1.4
                        // seconds, after which the scale starts shrinking again.
                        if (transform.localScale.x >= 1.5)
                        {
                            _currentStateScale = StateScale.ScaleDown;
                        }
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Dead");
            PlayerController.Instance.PlayerDead();
        }
    }
}
