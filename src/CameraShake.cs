using UnityEngine;

/// <summary>
/// Jolts the camera by small random offsets for ShakeTime seconds, then puts it back where it was.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake Instance;
    public float ShakeTime = 0.3f;
    public float ShakeAmount = 0.2f;
    enum StateShake
    {
        DoNothing,
        Shake
    }
    StateShake _currentState;
    Vector3 _originPos;
    float timeCount;
    // Use this for initialization
    void Start()
    {
        Instance = this;
        _currentState = StateShake.DoNothing;
    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateShake.DoNothing:
                break;
            case StateShake.Shake:
                timeCount += Time.deltaTime;
                if (timeCount < ShakeTime)
                {
                    transform.position = _originPos + new Vector3(Random.Range(-ShakeAmount, ShakeAmount), Random.Range(-ShakeAmount, ShakeAmount));
                }
                else
                {
                    transform.position = _originPos;
                    _currentState = StateShake.DoNothing;
                }
                break;
            default:
                break;
        }
    }
    public void Shake()
    {
        _originPos = transform.position;
        timeCount = 0;
        _currentState = StateShake.Shake;
    }
}
