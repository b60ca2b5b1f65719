/*
 * Shows a red prompt and, on the first new touch or left mouse click, spawns the menu prefab at
 * the origin and destroys its own object.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class TitleScreenTouch : MonoBehaviour
{
    public Transform menu;

    public GUISkin guiSkin;

    virtual public void OnGUI()
    {
        GUI.skin = guiSkin;
        GUI.color = Color.red;
        GUI.Label(new Rect(0, Screen.height - 140, Screen.width, 200), "Tap to continue");
    }

    virtual public void Update()
    {
        for (int touch_index = 0, count = Input.touches.Length; touch_index < count; touch_index++)
        {
            if (Input.touches[touch_index].phase == TouchPhase.Began)
            {
                Instantiate(menu, Vector3.zero, Quaternion.identity);
                Destroy(this.gameObject);
                // Returning keeps a click in the same frame from spawning a second menu before the
                // destroy completes.
                return;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            Instantiate(menu, Vector3.zero, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }

    virtual public void Main()
    {
    }
}
