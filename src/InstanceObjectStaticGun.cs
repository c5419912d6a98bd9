/*
 * Fires timed volleys of projectiles from a fixed turret, using a three-state machine run from
 * Update. Start goes straight to GunSequence, which splits 0.9 s into three 0.3 s windows and
 * fires each window's shots once: a spread pair from positions 1 and 6, then 2 and 5, then 3 and
 * 4, plus a straight shot from position 7 in the first window. It then resets and waits 3 s in
 * WaitSequence. WaitGun leaves only when the gun is less than 8 units higher than the player.
 */
using UnityEngine;

public class InstanceObjectStaticGun : MonoBehaviour
{
    /// <summary>
    /// WaitGun waits for the player to come near, GunSequence fires the volleys, and WaitSequence
    /// is the 3 s pause between them.
    /// </summary>
    enum StateGun
    {
        WaitGun,GunSequence,WaitSequence
    }
    StateGun _currentState;

    /// <summary>
    /// These are the spawn points for the shots, used in pairs 1 and 6, 2 and 5, and 3 and 4; slot
    /// 7 is used only by the first window's straight shot.
    /// </summary>
    public GameObject _pos1;
    public GameObject _pos2;
    public GameObject _pos3;
    public GameObject _pos4;
    public GameObject _pos5;
    public GameObject _pos6;
    public GameObject _pos7;
    public GameObject ObjShoot;
    /// <summary>
    /// This is the force applied once to each new shot's Rigidbody2D along its rotated right axis,
    /// so ObjShoot must carry a Rigidbody2D.
    /// </summary>
    public float SpeedShoot;
    /// <summary>
    /// These are fire-once guards: shootReady1 serves the first and third windows and shootReady2
    /// the second, so each window fires only on its first frame.
    /// </summary>
    bool  shootReady1  ;
    bool shootReady2 ;
    /// <summary>
    /// Seconds spent in the current state, reset to zero on each switch between GunSequence and
    /// WaitSequence.
    /// </summary>
    float timeCount  ;

    // Use this for initialization
    void  Start (){
        shootReady1 = true;
        shootReady2 = true;
        _currentState = StateGun.GunSequence;
    }
    // Update is called once per frame
    void  Update (){
        switch (_currentState)
        {
            case StateGun.WaitGun:
                if (this.transform.position.y - PlayerController.Instance.transform.position.y <8)
                {
                    _currentState = StateGun.GunSequence;
                }
                break;
            case StateGun.GunSequence:
                timeCount += Time.deltaTime;
                if (timeCount < 0.3f)
                {
                    if (shootReady1)
                    {
                    
                        Vector3 angle1 = this.transform.eulerAngles;
                        // With the gun at z 0, this shot flies at 55 degrees, and the 305 offset
                        // below mirrors it at minus 55.
                        angle1.z += 55;
                        GameObject shoot1 = Instantiate(ObjShoot, _pos1.transform.position, Quaternion.identity);                        
                        shoot1.transform.eulerAngles = angle1;
                        // The shot is spawned unrotated and then given its angle, so
                        // transform.right here already points along the new direction.
                        shoot1.GetComponent<Rigidbody2D>().AddForce(shoot1.transform.right * SpeedShoot);

                        Vector3 angle6 = this.transform.eulerAngles;
                        angle6.z += 305;
                        GameObject shoot6 = Instantiate(ObjShoot, _pos6.transform.position, Quaternion.identity);
                        shoot6.transform.eulerAngles = angle6;
                        shoot6.GetComponent<Rigidbody2D>().AddForce(shoot6.transform.right * SpeedShoot);

                    
                        // This shot keeps the gun's own angle and fires straight along the gun's
                        // right axis.
                        GameObject shoot7 = Instantiate(ObjShoot, _pos7.transform.position, Quaternion.identity);
                        shoot7.transform.eulerAngles = this.transform.eulerAngles;
                        shoot7.GetComponent<Rigidbody2D>().AddForce(shoot7.transform.right * SpeedShoot);
                        shootReady1 = false;
                    }
                }
                else if(timeCount >= 0.3f && timeCount<0.6)
                {
                    if (shootReady2)
                    {
                        Vector3 angle2 = this.transform.eulerAngles;
                        angle2.z += 55;
                        GameObject shoot2 = Instantiate(ObjShoot, _pos2.transform.position, Quaternion.identity);
                        shoot2.transform.eulerAngles = angle2;
                        shoot2.GetComponent<Rigidbody2D>().AddForce(shoot2.transform.right * SpeedShoot);

                        Vector3 angle5 = this.transform.eulerAngles;
                        angle5.z += 305;
                        GameObject shoot5 = Instantiate(ObjShoot, _pos5.transform.position, Quaternion.identity);
                        shoot5.transform.eulerAngles = angle5;
                        shoot5.GetComponent<Rigidbody2D>().AddForce(shoot5.transform.right * SpeedShoot);
                        shootReady2 = false;
                        // Re-arms shootReady1, which the third window reuses.
                        shootReady1 = true;
                    }
                    
                    
                }
                else if (timeCount >= 0.6f && timeCount < 0.9)
                {
                    if (shootReady1)
                    {
                        Vector3 angle3 = this.transform.eulerAngles;
                        angle3.z += 55;
                        GameObject shoot3 = Instantiate(ObjShoot, _pos3.transform.position, Quaternion.identity);
                        shoot3.transform.eulerAngles = angle3;
                        shoot3.GetComponent<Rigidbody2D>().AddForce(shoot3.transform.right * SpeedShoot);

                        Vector3 angle4 = this.transform.eulerAngles;
                        angle4.z += 305;
                        GameObject shoot4 = Instantiate(ObjShoot, _pos4.transform.position, Quaternion.identity);
                        shoot4.transform.eulerAngles = angle4;
                        shoot4.GetComponent<Rigidbody2D>().AddForce(shoot4.transform.right * SpeedShoot);
                        shootReady1 = false;
                        // Re-arms shootReady2 for the next cycle.
                        shootReady2 = true;
                    }
                    
                }
                else
                {
                    // After 0.9 s all windows are done, and since the third window left
                    // shootReady2 true, restoring shootReady1 here arms both flags for the next
                    // cycle.
                    shootReady1 = true;
                    timeCount = 0;
                    _currentState = StateGun.WaitSequence;
                }
                break;
            case StateGun.WaitSequence:
                timeCount += Time.deltaTime;
                // The pause lasts three seconds, about 180 frames at 60 fps, before the next
                // volley cycle.
                if (timeCount>3)
                {
                     _currentState = StateGun.GunSequence;
                    timeCount = 0;
                }
                break;
        }
    }
}
