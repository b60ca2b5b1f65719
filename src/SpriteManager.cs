/*
 * Finds sprite animations by name in an inspector-set array, each loaded once in Start. Every
 * lookup scans in array order and compares names with runtime equality, so the first matching
 * entry answers.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class SpriteManager : MonoBehaviour
{
    public SpriteAnimation[] animations;
    public virtual void Start ()
    {
        // Each animation is cut at start; one that an animator's earlier Start has cut is cut again,
        // with the same frames.
        for( int i = 0, count = animations.Length; i < count; i++ )animations[i].Load();
    }

    public virtual void Update ()
    {
    }

    public virtual SpriteAnimation GetAnimation (object name)
    {
        for( int i = 0; i < animations.Length; i++ )if( RuntimeServices.EqualityOperator(animations[i].name,  name) )return animations[i];
        return null;
    }

    public virtual int GetNumber (object name)
    {
        // Yields 0 both for an unknown name and for a match with no sprites.
        for( int i = 0; i < animations.Length; i++ )if( RuntimeServices.EqualityOperator(animations[i].name,  name) )return Extensions.get_length(animations[i].sprites);
        return 0;
    }

    public virtual Texture2D GetFrame (object name, object frame)
    {
        for( int i = 0; i < animations.Length; i++ )if( RuntimeServices.EqualityOperator(animations[i].name,  name) )
        {
            // An index outside 0 to frames-1 skips this entry rather than failing, so a later
            // same-named animation may answer; e.g. frames 4 accepts 0 through 3.
            if( RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", frame, 0)) || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", frame, animations[i].frames)) ) continue;
            return animations[i].GetFrame(frame);
        }
        return null;
    }

    public virtual void Main ()
    {
    }
}
