/*
 * Collects Unity log messages while enabled and, when Log is set, draws them as one label in a
 * scroll view whose position persists between frames.
 */
using UnityEngine;

public class ErrorDisplay : MonoBehaviour
{
    private string m_logs = string.Empty;
    public bool Log = false;
    private Vector2 m_scroll;

    internal void OnEnable()
    {
        Application.RegisterLogCallback(HandleLog);
    }

    internal void OnDisable()
    {
        Application.RegisterLogCallback(null);
    }

    private void HandleLog(string logString, string stackTrace, LogType type)
    {
        // Only the message text is kept, and the string grows for as long as the component lives.
        m_logs += logString + "\n";
    }

    internal void OnGUI()
    {
        if (!Log)
        { return; }

        m_scroll = GUILayout.BeginScrollView(m_scroll);
        GUILayout.Label(m_logs);
        GUILayout.EndScrollView();
    }
}
