/*
 * Holds one entry's id and display name, with a sprite only when built through the three-argument
 * constructor.
 */
using UnityEngine;

public class PrincessDataS
{
    public string ID;
    public string Name;

    public Sprite sid;

    public PrincessDataS(string newID, string newName)
    {
        ID = newID;
        Name = newName;
    }

    public PrincessDataS(string newID, string newName, Sprite newsid)
    {
        ID = newID;
        Name = newName;
        sid = newsid;
    }
}
