/*
 * Holds game tuning values in static fields, so every reader shares one copy whichever instance
 * exists. Update rewrites ETHEL_MOVESPD and ENEMY_SPAWN_FREQ from DIFFICULTY on every frame, so
 * they follow DIFFICULTY only while some StaticArgs component is active, and a value written to
 * either directly is overwritten on the next frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class StaticArgs : MonoBehaviour
{
    public static float ETHEL_MOVESPD = 30f;

    public static float DEFAULT_MOVESPD = 10f;

    public static int DEFAULT_ENEMY_PTVAL = 100;

    public static int DEFAULT_ENEMY_BPVAL = 10;

    public static int DEFAULT_OBST_BPVAL = 10;

    public static float ENEMY_SPAWN_FREQ = 2f;

    /// <summary>
    /// The ENEMY_* object fields have no initializer here, so they read null until assigned.
    /// </summary>
    public static object ENEMY_MOVESPD_BYC;

    public static object ENEMY_MOVESPD_HD;

    public static object ENEMY_MOVESPD_RZ;

    public static object ENEMY_MOVESPD_RB;

    public static object ENEMY_MOVESPD_SK;

    public static object ENEMY_MOVESPD_UNC;

    public static object ENEMY_PTVAL_BYC;

    public static object ENEMY_PTVAL_HD;

    public static object ENEMY_PTVAL_RZ;

    public static object ENEMY_PTVAL_RB;

    public static object ENEMY_PTVAL_SK;

    public static object ENEMY_PTVAL_UNC;

    public static object ENEMY_BPVAL_BYC;

    public static object ENEMY_BPVAL_HD;

    public static object ENEMY_BPVAL_RZ;

    public static object ENEMY_BPVAL_RB;

    public static object ENEMY_BPVAL_SK;

    public static object ENEMY_BPVAL_UNC;



    public static float CANE_MOVESPD = 25f;

    public static float CANE_SHOOT_FREQ = 0.5f;

    public static int PICKUP_BPVAL = -10;

    public static float LIGHTPOLE_SPAWN_FREQ = 2f;

    public static float ROAD_MOVESPD = 10f;

    /// <summary>
    /// Update acts only on 1 and 2; any other value leaves the last-set speed and frequency in
    /// place.
    /// </summary>
    public static int DIFFICULTY = 1;

    public static int LEVEL = 1;

    public static float LEVEL_DURATION = 120f;

    virtual public void Update()
    {
        // Hard raises the values and difficulty 1 gives the first ones back, so easy after hard is
        // easy again.
        if (StaticArgs.DIFFICULTY == 2)
        {
            ETHEL_MOVESPD = 40f;
            ENEMY_SPAWN_FREQ = 1.5f;
        }
        else if (StaticArgs.DIFFICULTY == 1)
        {
            ETHEL_MOVESPD = 30f;
            ENEMY_SPAWN_FREQ = 2f;
        }
    }

    virtual public void Main()
    {
    }
}
