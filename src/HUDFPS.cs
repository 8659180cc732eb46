using UnityEngine;

/// <summary>
/// Shows the mean FPS over each updateInterval in seconds, coloured red below 10, yellow below 30,
/// green otherwise.
/// </summary>
public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.5F;
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval

    UILabel m_label;

    // Use this for initialization
    void Start()
    {
        timeleft = updateInterval;
        m_label = GetComponent<UILabel>();
    }

    // Update is called once per frame
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Multiplying by timeScale makes a slowed game read lower. Example: timeScale 0.5 at 60
        // real FPS shows 30.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Values are reset only here, so the shown figure covers at least one full interval.
        if (timeleft <= 0.0)
        {
            float fps = accum / frames;
            m_label.text = "FPS: " + fps;
            

            if (fps < 10)
            {
                m_label.color = Color.red;
            }
            else
            {
                if (fps < 30)
                {
                    m_label.color = Color.yellow;
                }
                else
                {
                    m_label.color = Color.green;
                }
            }

            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }

    }
}
