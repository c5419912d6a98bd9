/*
 * Keeps an obstacle's animator and collider switched off until the player comes close, then turns
 * both on; a Player-tagged collision with it calls PlayerController.Instance.PlayerDead.
 */
using UnityEngine;

public class CheckEnableAniCol : MonoBehaviour
{
    public Collider2D _Collider;
    public Animator _ani;
    enum stateCheck
    {
        unEnableAni,
        EnableAni
    }
    stateCheck _currentState;
    // Use this for initialization
    void Start()
    {
        _currentState = stateCheck.unEnableAni;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case stateCheck.unEnableAni:
                // The test passes once this object is less than 8 units above the player, for
                // example 7.5 above, or at any distance below.
                if ((transform.position.y - PlayerController.Instance.transform.position.y) < 8)
                {
                    _ani.enabled = true;
                    _Collider.enabled = true;
                    _currentState = stateCheck.unEnableAni;
                }
                break;
            case stateCheck.EnableAni:
                break;
            default:
                break;
        }
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.transform.tag == "Player")
        {
            PlayerController.Instance.PlayerDead();
        }
    }
}
