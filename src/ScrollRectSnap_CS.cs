/*
 * Drives a horizontal character-select strip by moving the panel's anchored x to fixed stops, one
 * per character, from 1204 for the first to -6948 for the twelfth. Start jumps straight to the
 * stop of the character saved under CurrentPlayer. Each later frame, unless StartDrag was called
 * without a matching EndDrag, eases the panel toward the stop named by
 * DetectMap.Instance.PlayerDetectName. Every frame clamps x to the outer stops. OnEnable and Start
 * both rebuild the per-button arrays and measure the spacing of the first two buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectSnap_CS : MonoBehaviour
{
    public RectTransform panel; //To hold the ScrollPanel
    public Button[] bttn;
    public RectTransform center; //Center to compare the distance for each button

    /// <summary>
    /// Both arrays are sized to the button count in OnEnable and Start.
    /// </summary>
    public float[] distance; //All buttons' distance to the center
    public float[] distReposition;
    bool dragging = false;
    /// <summary>
    /// This is the whole-unit horizontal gap between the first two buttons, so bttn needs at least
    /// two entries.
    /// </summary>
    int bttnDistance; //Will hold the distance between the buttons
    int minButtonNum; //To hold the number of the button, that is nearest to center
    int bttnLength;
    void Start()
    {
        bttnLength = bttn.Length;
        distance = new float[bttnLength];
        distReposition = new float[bttnLength];
        Vector2 pos = panel.anchoredPosition;
        // A saved value n puts the panel at the stop for character n, and Lerp with t = 1 returns
        // the target, so the move is an instant jump; other values keep the current position.
        switch (PlayerPrefs.GetInt("CurrentPlayer"))
        {
            case 1:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(1204, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 2:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(508, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 3:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-255, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 4:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-1028, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 5:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-1767, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 6:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-2508, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 7:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-3236, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 8:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-4005, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 9:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-4731, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 10:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-5470, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 11:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-6194, panel.anchoredPosition.y, 0), 1.0f);
                break;
            case 12:
                pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-6948, panel.anchoredPosition.y, 0), 1.0f);
                break;
            default:
                break;
        }
         
        // The Vector3 from Lerp is narrowed to Vector2 here, dropping z, while y is carried over
        // unchanged.
        panel.anchoredPosition = pos;

            bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);
    }
    private void OnEnable()
    {
        // OnEnable runs before Start on the first activation and again on every re-enable,
        // rebuilding the arrays each time.
        bttnLength = bttn.Length;
        distance = new float[bttnLength];
        distReposition = new float[bttnLength];
        bttnDistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);
    }
    void Update()
    {
        Vector2 pos = panel.anchoredPosition;

        // During a drag the panel stays where the drag puts it; otherwise it eases toward the
        // highlighted character.
        if (!dragging)
        {
            // Each frame moves the panel a 10 * deltaTime share of the gap, about 1/6 at 60 fps,
            // so from 0 toward 508 the first step lands near 84.7; Lerp clamps t, so a frame of
            // 0.1 s or more snaps straight to the target.
            switch (DetectMap.Instance.PlayerDetectName)
            {
                case "Player1":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(1204, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player2":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(508, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player3":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-255, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player4":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-1028, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player5":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-1767, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player6":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-2508, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player7":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-3236, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player8":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-4005, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player9":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-4731, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player10":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-5470, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player11":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-6194, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                case "Player12":
                    pos = Vector3.Lerp(panel.anchoredPosition, new Vector3(-6948, panel.anchoredPosition.y, 0), 10.0f * Time.deltaTime);
                    break;
                // An unknown name leaves pos at the current position.
                default:
                    break;
            }
            
        }
        // The bounds are the Player1 and Player12 stops, and they apply even during a drag, so the
        // panel never rests past either end.
        pos.x = Mathf.Clamp(pos.x, -6948, 1204);
        panel.anchoredPosition = pos;
    }
    /// <summary>
    /// Eases only x toward position by Time.deltaTime * 5 per call and keeps y, so it must be
    /// called every frame to arrive.
    /// </summary>
    void LerpToBttn(float position)
    {
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 5f);
        Vector2 newPosition = new Vector2(newX, panel.anchoredPosition.y);

        panel.anchoredPosition = newPosition;
    }

    /// <summary>
    /// Callers set this flag at the start of a drag and clear it through EndDrag, and Update reads
    /// it.
    /// </summary>
    public void StartDrag()
    {
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }
}
