/*
 * Builds a fixed header row and a paged, scrolling list of OtherTeamListCell rows. When the list
 * reaches the point that needs more rows, refreshCallBack marks the next response as a page to
 * append and sends sPeakDivisionInfo. setData takes each team list body and either replaces the
 * list or appends to it, then clears the mark. setData uses lstTeam, so Start must have run before
 * it is called.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;

public class OtherTeamPanel : MonoBehaviour
{
    private DragList lstTeam;
    private Button btnEntry;
    /// <summary>
    /// Set only by refreshCallBack and cleared after every setData, so only the response that
    /// follows a page request is appended.
    /// </summary>
    private bool isAdd = false;
    // Use this for initialization
    void Start()
    {
        initUI();
    }

    private void initUI()
    {
        UILabel lbl = UICreate.createNormalLabel(gameObject, "战队名", -460, 228, 130, 30, 25);
        lbl.color = new Color(0.20392157f, 0.16470589f, 0.12549020f);
        lbl= UICreate.createNormalLabel(gameObject, "战队队长", -288, 228, 130, 30, 25);
        lbl.color = new Color(0.20392157f, 0.16470589f, 0.12549020f);
        lbl = UICreate.createNormalLabel(gameObject, "平均战力", -97, 228, 130, 30, 25);
        lbl.color = new Color(0.20392157f, 0.16470589f, 0.12549020f);
        lbl = UICreate.createNormalLabel(gameObject, "服务器", 78, 228, 130, 30, 25);
        lbl.color = new Color(0.20392157f, 0.16470589f, 0.12549020f);
        lbl = UICreate.createNormalLabel(gameObject, "战队人数", 225, 228, 130, 30, 25);
        lbl.color = new Color(0.20392157f, 0.16470589f, 0.12549020f);
        lbl = UICreate.createNormalLabel(gameObject, "操作", 413, 228, 130, 30, 25);
        lbl.color = new Color(0.20392157f, 0.16470589f, 0.12549020f);

        lstTeam = new DragList(gameObject, new Vector4(0, -196, 1040, 430), DragList.Horizontal, "dragList");
        lstTeam.setCell<OtherTeamListCell>(43, 1023, 1,1);
        lstTeam.setLocation(0, 181);
        lstTeam.isNeedToLoadNextData = true;
        lstTeam.autoRefreshNextPageCallBack = refreshCallBack;
        lstTeam.setAutoRefreshPos(323, -435);
        lstTeam.depth = PopupUtil.z - 1;
    }

    private void refreshCallBack()
    {
        isAdd = true;
        AppFacade.getInstance().SendNotification("sPeakDivisionInfo", 1);
    }

    public void setData(Proto50101509 body)
    {
        List<object> lstData = new List<object>();
        for (int i = 0; i < body.team_list.Count; i++)
        {
            lstData.Add(body.team_list[i]);
        }
        // Example: the first response comes with isAdd false and replaces the list; scrolling sets
        // isAdd, so the next response is appended; an empty list is replaced even after a page
        // request.
        if (lstTeam.list.items.Count == 0 || !isAdd)
        {
            // The clip range goes back to the rectangle given at construction, so a replaced list
            // starts from the same view.
            lstTeam.updateClipRange(new Vector4(0, -196, 1040, 430));
            lstTeam.setListData(lstData);
        }
        else
            lstTeam.addNewData(lstData);
        isAdd = false;
    }

    private void onEntry(GameObject g)
    {
        AppFacade.getInstance().SendNotification("sPeakEnroll");
    }
}
