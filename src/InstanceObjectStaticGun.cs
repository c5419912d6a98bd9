using UnityEngine;

/// <summary>
/// Turret that fires a three-step volley from seven muzzle points, then pauses 3 seconds and
/// repeats.
/// </summary>
public class InstanceObjectStaticGun : MonoBehaviour
{
    enum StateGun
    {
        WaitGun,GunSequence,WaitSequence
    }
    StateGun _currentState;

    public GameObject _pos1;
    public GameObject _pos2;
    public GameObject _pos3;
    public GameObject _pos4;
    public GameObject _pos5;
    public GameObject _pos6;
    public GameObject _pos7;
    public GameObject ObjShoot;
    public float SpeedShoot;
    bool  temb1Inst  ;
    bool temb2Inst ;
    float timetemb  ;

    // Use this for initialization
    void  Start (){
        temb1Inst = true;
        temb2Inst = true;
        // Starts in GunSequence, so the first volley fires on the first frame.
        _currentState = StateGun.GunSequence;
    }
    // Update is called once per frame
    void  Update (){
        switch (_currentState)
        {
            case StateGun.WaitGun:
                // True whenever the turret is less than 8 units above the player, including when
                // it is below.
                if (this.transform.position.y - PlayerController.Instance.transform.position.y <8)
                {
                    _currentState = StateGun.GunSequence;
                }
                break;
            case StateGun.GunSequence:
                // Timeline: 0–0.3 s fires from _pos1, _pos6 and _pos7; 0.3–0.6 s from _pos2 and
                // _pos5; 0.6–0.9 s from _pos3 and _pos4. After that the timer resets. A frame
                // longer than 0.3 s can jump past a window and skip its shots.
                timetemb += Time.deltaTime;
                if (timetemb < 0.3f)
                {
                    // Update runs many frames inside each window, so the flags make each window
                    // fire only once.
                    if (temb1Inst)
                    {
                    
                        Vector3 temb = this.transform.eulerAngles;
                        // Bullets leave at +55, +305 (the same as -55) and +0 degrees from the
                        // turret's own z rotation.
                        temb.z += 55;
                        GameObject Temp1 = Instantiate(ObjShoot, _pos1.transform.position, Quaternion.identity);                        
                        // The angle must be set before AddForce, because the force follows the
                        // bullet's local right axis.
                        Temp1.transform.eulerAngles = temb;
                        Temp1.transform.gameObject.GetComponent<Rigidbody2D>().AddForce(Temp1.transform.right * SpeedShoot);

                        Vector3 temb7 = this.transform.eulerAngles;
                        temb7.z += 305;
                        GameObject Temp76 = Instantiate(ObjShoot, _pos6.transform.position, Quaternion.identity);
                        Temp76.transform.eulerAngles = temb7;
                        Temp76.transform.gameObject.GetComponent<Rigidbody2D>().AddForce(Temp76.transform.right * SpeedShoot);

                    
                        Vector3 temb8 = this.transform.eulerAngles;
                        temb8.z += 0;
                        GameObject Temp7 = Instantiate(ObjShoot, _pos7.transform.position, Quaternion.identity);
                        Temp7.transform.eulerAngles = temb8;
                        Temp7.transform.gameObject.GetComponent<Rigidbody2D>().AddForce(Temp7.transform.right * SpeedShoot);
                        temb1Inst = false;
                    }
                }
                else if(timetemb >= 0.3f && timetemb<0.6)
                {
                    if (temb2Inst)
                    {
                        Vector3 temb2 = this.transform.eulerAngles;
                        temb2.z += 55;
                        GameObject Temp2 = Instantiate(ObjShoot, _pos2.transform.position, Quaternion.identity);
                        Temp2.transform.eulerAngles = temb2;
                        Temp2.transform.gameObject.GetComponent<Rigidbody2D>().AddForce((Temp2.transform.right * SpeedShoot));

                        Vector3 temb6 = this.transform.eulerAngles;
                        temb6.z += 305;
                        GameObject Temp5 = Instantiate(ObjShoot, _pos5.transform.position, Quaternion.identity);
                        Temp5.transform.eulerAngles = temb6;
                        Temp5.transform.gameObject.GetComponent<Rigidbody2D>().AddForce(Temp5.transform.right * SpeedShoot);
                        temb2Inst = false;
                        // Re-arms temb1Inst, which the third window reuses.
                        temb1Inst = true;
                    }
                    
                    
                }
                else if (timetemb >= 0.6f && timetemb < 0.9)
                {
                    if (temb1Inst)
                    {
                        Vector3 temb3 = this.transform.eulerAngles;
                        temb3.z += 55;
                        GameObject Temp3 = Instantiate(ObjShoot, _pos3.transform.position, Quaternion.identity);
                        Temp3.transform.eulerAngles = temb3;
                        Temp3.transform.gameObject.GetComponent<Rigidbody2D>().AddForce(Temp3.transform.right * SpeedShoot);

                        Vector3 temb4 = this.transform.eulerAngles;
                        temb4.z += 305;
                        GameObject Temp4 = Instantiate(ObjShoot, _pos4.transform.position, Quaternion.identity);
                        Temp4.transform.eulerAngles = temb4;
                        Temp4.transform.gameObject.GetComponent<Rigidbody2D>().AddForce(Temp4.transform.right * SpeedShoot);
                        temb1Inst = false;
                        // Re-arms temb2Inst for the next cycle.
                        temb2Inst = true;
                    }
                    
                }
                else
                {
                    temb1Inst = true;
                    // The timer restarts so that WaitSequence counts its pause from zero.
                    timetemb = 0;
                    _currentState = StateGun.WaitSequence;
                }
                break;
            case StateGun.WaitSequence:
                timetemb += Time.deltaTime;
                // One full cycle takes about 0.9 s of firing plus 3 s of waiting.
                if (timetemb>3)
                {
                     _currentState = StateGun.GunSequence;
                    timetemb = 0;
                }
                break;
        }
    }
}
