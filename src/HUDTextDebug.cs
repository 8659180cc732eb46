/*
 * Keeps one HUDTextDebug alive across scenes and lets code show debug text through its HUDText
 * component. Awake registers the first instance and destroys the object of any later one. When no
 * instance has registered yet, the instance property looks for one in the scene.
 */
using UnityEngine;

public class HUDTextDebug : MonoBehaviour
{
    static HUDTextDebug _HUDTextDebug;
    
    public static HUDTextDebug instance
    {
        get
        {
            if (_HUDTextDebug == null)
            {
                _HUDTextDebug = FindObjectOfType<HUDTextDebug>();
                DontDestroyOnLoad(_HUDTextDebug.gameObject);
            }

            return _HUDTextDebug;
        }
    }

    void Awake()
    {
        if (_HUDTextDebug == null)
        {
            _HUDTextDebug = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _HUDTextDebug)
            {
                Destroy(this.gameObject);
            }
        }
    }

	// Use this for initialization
	void Start () {
        // Uses screen pixel sizes as coordinates, so a 1280 by 720 screen places the object at
        // (1180, -620).
        transform.position = new Vector3(Screen.width - 100, -Screen.height + 100, 0);
	}

    private GameObject HudTextDebug;

    private DepthManager depthManager = new DepthManager();

    public void DebugScreen(string text)
    {
        HUDText hud = gameObject.GetComponent<HUDText>();
        if(hud != null)
        {
            // Shows the text in blue when the object has a HUDText component; otherwise the call
            // does nothing.
            hud.Add(text, Color.blue, 0.1f, 0);
        }
    }
}
