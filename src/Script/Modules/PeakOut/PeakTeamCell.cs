/*
 * Team slot that shows either a member card or a waiting message, plus an optional role model.
 * isEmpty switches between the two and clears data for an empty slot, and setData passes isLeader
 * to the card before filling it.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PeakTeamCell : MonoBehaviour
{
    public bool isLeader;
    public int apply_amount;
    public ProtoTeamer data;
    private PeakMemberCell info;
    private UILabel lblEmpty;
    private GameObject model;

    void Awake()
    {
        UICreate.createUISprite(gameObject, "defaultBaseboard1").SetDimensions(300, 360);
        info = UICreate.create<PeakMemberCell>(gameObject, -120, 60);
        lblEmpty = UICreate.createLabel(gameObject, "", 0, 200, 280, 30, 20);
    }

    public void isEmpty(bool has)
    {
        info.gameObject.SetActive(has);
        lblEmpty.gameObject.SetActive(!has);
        // The pending application count appears only when apply_amount is above zero, so it should
        // be set before isEmpty is called.
        lblEmpty.text = apply_amount > 0 ? "等待队员加入(申请" + apply_amount + ")" : "等待队员加入";
        if (!has)
            data = null;
    }

    public void setData(ProtoTeamer member)
    {
        data = member;
        info.isLeader = isLeader;
        info.setData(member);
    }

    public void setModel(Proto50100156 data)
    {
        // Replaces any earlier model so a slot holds only one.
        if (model != null)
            Destroy(model);
        // Career 2 loads models/role/role_2.unity3d.
        model = UICreate.createEffect(gameObject, UrlManager.ModelPath("role_" + data.career, "role"));
    }

    public void showModel(bool b)
    {
        if (model != null)
            model.SetActive(b);
    }
}
