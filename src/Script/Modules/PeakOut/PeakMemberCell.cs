/*
 * Two-line member card: the name, with a leader tag when isLeader is set, and below it the level
 * and combat power.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PeakMemberCell : MonoBehaviour
{
    public bool isLeader;
    private UILabel lblName;
    private UILabel lblInfo;

    void Awake()
    {
        lblName = UICreate.createNormalLabel(gameObject, "", 0, 0, 240, 30, 20);
        lblInfo = UICreate.createNormalLabel(gameObject, "", 0, -30, 240, 30, 20);
    }

    public void setData(ProtoTeamer member)
    {
        // isLeader is read here, so it must be set before setData is called.
        lblName.text = (isLeader ? "[队长]" : "") + member.name;
        lblInfo.text = member.lvl + "级  战力:" + member.force;
    }
}
