/*
 * Pins this object each frame to a fixed offset from Target, chosen by _currentState.
 */
using UnityEngine;

public class autoFollowPlayer : MonoBehaviour
{
    public enum StateTail
    {
        Tail1,Tail2, Tail3
    }
    public Transform Target;
    public StateTail _currentState;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        switch (_currentState)
        {
            case StateTail.Tail1:
                // The offsets use z 0, so the tail keeps Target's depth; with Tail2 and Target at
                // (3, 5), it sits at (3, 4).
                this.transform.position = Target.position + new Vector3(-0.5f, -0.5f);
                break;
            case StateTail.Tail2:
                this.transform.position = Target.position + new Vector3(0, -1);
                break;
            case StateTail.Tail3:
                this.transform.position = Target.position + new Vector3(0.5f, -0.3f);
                break;
        }
    }
}
