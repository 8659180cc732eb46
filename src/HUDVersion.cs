/*
 * Shows GameCore's game version in green on this object's UILabel when it starts.
 */
using System;
using UnityEngine;

public class HUDVersion : MonoBehaviour
{
    UILabel m_label;
	// Use this for initialization
	void Start () {
        m_label = GetComponent<UILabel>();
        m_label.text = "Version: " + GameCore.Instance.gameVersion;
        m_label.color = Color.green;
	}
}
