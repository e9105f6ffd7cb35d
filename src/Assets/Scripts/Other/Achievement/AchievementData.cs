/*
 * Serializable record of achievement fields with no behaviour, so serializers can store and
 * restore it.
 */
using System;

[Serializable]
[UnityEngine.SerializeField]
public class AchievementData
{
    public int ID;
    public int code;
    public string Group;
    public int GroupOrder;
    public string Name;
    public int Type;
    public int Count;
    public string DocumentTarget;
    public string Document;
    public string Icon;
    public int isIntFristTime;
    public int isIntCheck;
}
