/*
 * A turret that fires six shots at once, then spins for just over two seconds before firing again,
 * and repeats this cycle. Each shot is a copy of ObjShoot placed at one of the six _pos points,
 * turned to the turret's current z angle plus a fixed offset, and pushed along its own right axis
 * with SpeedShoot. A Player-tagged collider entering its trigger calls PlayerDead.
 */
using UnityEngine;

public class EnemyRotateGun : MonoBehaviour
{
    public GameObject _pos1;
    public GameObject _pos2;
    public GameObject _pos3;
    public GameObject _pos4;
    public GameObject _pos5;
    public GameObject _pos6;
    enum StateRotate
    {
        WaitRotate,
        RotateGun,
        WaitRotateGun
    }
    /// <summary>
    /// Start sets RotateGun, so the first volley fires on the first Update.
    /// </summary>
    StateRotate _currentState;
    public GameObject ObjShoot;
    float timeCount;
    public float SpeedRotate;
    public float SpeedShoot;

    // Use this for initialization
    void Start()
    {
        _currentState = StateRotate.RotateGun;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateRotate.WaitRotate:
                if ((transform.position.y - PlayerController.Instance.transform.position.y) < 8)
                {
                    _currentState = StateRotate.RotateGun;
                }
                break;
            case StateRotate.RotateGun:
                // The offsets 22.5, 90, 157.5, 202.5, 270 and 337.5 degrees form three pairs that
                // point 180 degrees apart; with the turret at z 0, shot1 heads 22.5 degrees and
                // shot4 heads 202.5 degrees.
                Vector3 angle1 = transform.eulerAngles;
                angle1.z = angle1.z + 22.5f;
                // Spawning with identity rotation and then setting eulerAngles makes
                // transform.right point along the chosen angle before the force is applied.
                GameObject shoot1 = Instantiate(ObjShoot, _pos2.transform.position, Quaternion.identity);
                shoot1.transform.eulerAngles = angle1;
                // The force is added only once, at spawn; any later motion depends on the shot's
                // Rigidbody2D settings.
                shoot1.transform.GetComponent<Rigidbody2D>().AddForce(shoot1.transform.right * SpeedShoot);

                Vector3 angle2 = transform.eulerAngles;
                angle2.z = angle2.z + 90f;
                GameObject shoot2 = Instantiate(ObjShoot, _pos4.transform.position, Quaternion.identity);
                shoot2.transform.eulerAngles = angle2;
                shoot2.transform.GetComponent<Rigidbody2D>().AddForce(shoot2.transform.right * SpeedShoot);


                Vector3 angle3 = transform.eulerAngles;
                angle3.z = angle3.z + 157.5f;
                GameObject shoot3 = Instantiate(ObjShoot, _pos6.transform.position, Quaternion.identity);
                shoot3.transform.eulerAngles = angle3;
                shoot3.transform.GetComponent<Rigidbody2D>().AddForce(shoot3.transform.right * SpeedShoot);

                Vector3 angle4 = transform.eulerAngles;
                angle4.z = angle4.z + 202.5f;
                GameObject shoot4 = Instantiate(ObjShoot, _pos1.transform.position, Quaternion.identity);
                shoot4.transform.eulerAngles = angle4;
                shoot4.transform.GetComponent<Rigidbody2D>().AddForce(shoot4.transform.right * SpeedShoot);

                Vector3 angle5 = transform.eulerAngles;
                angle5.z = angle5.z + 270f;
                GameObject shoot5 = Instantiate(ObjShoot, _pos5.transform.position, Quaternion.identity);
                shoot5.transform.eulerAngles = angle5;
                shoot5.transform.GetComponent<Rigidbody2D>().AddForce(shoot5.transform.right * SpeedShoot);

                Vector3 angle6 = transform.eulerAngles;
                angle6.z = angle6.z + 337.5f;
                GameObject shoot6 = Instantiate(ObjShoot, _pos3.transform.position, Quaternion.identity);
                shoot6.transform.eulerAngles = angle6;
                shoot6.transform.GetComponent<Rigidbody2D>().AddForce(shoot6.transform.right * SpeedShoot);
                // Leaving RotateGun in the same frame limits each entry into that state to exactly
                // one volley.
                _currentState = StateRotate.WaitRotateGun;
                break;
            case StateRotate.WaitRotateGun:
                // The turret turns SpeedRotate degrees per second; a value of 90, for example,
                // turns the next volley by about 180 degrees over the wait.
                transform.Rotate(new Vector3(0, 0, 1) * SpeedRotate * Time.deltaTime);
                // timeCount holds its value across volleys and is reset only when the next volley
                // is due.
                timeCount += Time.deltaTime;
                // The comparison is strictly greater than 2, so a gap of exactly 2 seconds waits
                // one more frame.
                if (timeCount > 2)
                {
                    _currentState = StateRotate.RotateGun;
                    timeCount = 0;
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
