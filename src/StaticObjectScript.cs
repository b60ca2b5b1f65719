/*
 * Scrolls its object down at DEFAULT_MOVESPD units per second while the level manager's
 * levelActive is true, destroying it below y -25.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class StaticObjectScript : MonoBehaviour
{
    public StaticArgs GAME_SETTINGS;

    public GameObject LM;

    public object LMS;

    virtual public void Update()
    {
        // Both fields are refetched every frame, overwriting any inspector value.
        LM = GameObject.Find("LevelManagerObj");
        LMS = LM.GetComponent("LevelManagerScript");
        if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(LMS, "levelActive"))) transform.Translate(-(Vector3.up) * (StaticArgs.DEFAULT_MOVESPD * Time.deltaTime), Space.World);

        if (!(this.transform.position.y >= -25)) Destroy(this.gameObject);
    }

    virtual public void Main()
    {
    }
}
