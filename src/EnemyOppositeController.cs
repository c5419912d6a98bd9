/*
 * An enemy whose animator stays off until the player nears; it then enables the Animator once and
 * stays in WakeUp, and a Player-tagged collider entering its trigger calls PlayerDead.
 */
using UnityEngine;

public class EnemyOppositeController : MonoBehaviour
{
    public Collider2D _Collider;
    public Animator _ani;
    enum StateOpposite
    {
        Sleep,
        WakeUp
    }
    StateOpposite _currentState;
    // Use this for initialization
    void Start()
    {
        _currentState = StateOpposite.Sleep;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateOpposite.Sleep:
                // Wakes when this object is less than 1 unit above the player, for example 0.5
                // above or anywhere below; after that the distance is never checked again.
                if ((transform.position.y - PlayerController.Instance.transform.position.y) < 1)
                {
                    _ani.enabled = true;
                    _currentState = StateOpposite.WakeUp;
                    Debug.Log("123");
                }
                break;
            case StateOpposite.WakeUp:
                break;
            default:
                break;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("Player Dead");
            PlayerController.Instance.PlayerDead();
        }
    }
}
