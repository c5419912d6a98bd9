/*
 * A gun that fires bursts of five copies of _objShoot from pointInstance, 0.05 seconds apart, each
 * pushed with a force of 1000 along its right axis, then pauses 1.5 seconds; a Player-tagged
 * trigger contact calls PlayerDead.
 */
using UnityEngine;

public class GunManyShootController : MonoBehaviour
{
    public GameObject _objShoot;
    public Transform pointInstance;
    enum StateInstance
    {
        InstanceShoot,
        WasInstanceShoot
    }
    StateInstance _currentState;
    float timeCount;
    int countinstance;
    // Use this for initialization
    void Start()
    {
        _currentState = StateInstance.InstanceShoot;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateInstance.InstanceShoot:
                timeCount += Time.deltaTime;
                if (timeCount >= 0.05f)
                {
                    GameObject shoot = Instantiate(_objShoot, pointInstance.position, transform.rotation);
                    shoot.transform.rotation = transform.rotation;
                    shoot.GetComponent<Rigidbody2D>().AddForce(transform.right * 1000);
                    countinstance++;
                    if (countinstance >= 5)
                    {
                        _currentState = StateInstance.WasInstanceShoot;
                        // Resetting countinstance here lets the next burst count from zero again.
                        countinstance = 0;
                    }
                    timeCount = 0;

                }
                break;
            case StateInstance.WasInstanceShoot:
                timeCount += Time.deltaTime;
                if (timeCount >= 1.5f)
                {
                    // timeCount is not reset here, so it already exceeds 0.05 and the first shot
                    // of the next burst fires on the following frame; only after that shot is
                    // timeCount set back to 0.
                    _currentState = StateInstance.InstanceShoot;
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
