/*
 * Collects every log message and its stack trace through Unity's log callback, with the newest
 * first. GetLogs returns all the text collected so far.
 */
using UnityEngine;

public class DrawLog : MonoBehaviour
{
    string stack = string.Empty;

    void Start()
    {
        Application.RegisterLogCallback(new Application.LogCallback(HandleLog));
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
        stack = logString + "\n" + stackTrace + "\n" + stack;
    }

    public string GetLogs()
    {
        return stack;
    }
}
