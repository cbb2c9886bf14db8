/*
 * Draws one row of a team list: a background bar, five labels filled from a ProtoTravelTeam in
 * setData, and a view button. Pressing the button asks for the team info module to open, then
 * sends a team info request carrying the row's team_id.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
    public class OtherTeamListCell : DragListCell
    {
        private UILabel lblName;
        private UILabel lblLeader;
        private UILabel lblServerName;
        private UILabel lblBattle;
        private UILabel lblNum;

        protected override void createChildren()
        {
            base.createChildren();
            // The bar is 1023 wide, the same width the panel gives setCell for each row.
            UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("peakVS", "baseBoard", "uiatlas"), 0, 0, 1, 1).SetDimensions(1023, 38);

            // Each label uses a centre pivot, so its localPosition is the middle of its column; x
            // runs -423, -238, -46, 115, 276 from left to right, under the panel's column headers.
            lblName = UICreate.createNormalLabel(gameObject, "", 0, 0, 200, 30, 20);
            lblName.pivot = UIWidget.Pivot.Center;
            lblName.transform.localPosition = new Vector3(-423, 0, -1);
            lblLeader = UICreate.createNormalLabel(gameObject, "", 0, 0, 200, 30, 20);
            lblLeader.pivot = UIWidget.Pivot.Center;
            lblLeader.transform.localPosition = new Vector3(-238, 0, -1);
            lblBattle = UICreate.createNormalLabel(gameObject, "", 0, 0, 150, 30, 20);
            lblBattle.pivot = UIWidget.Pivot.Center;
            lblBattle.transform.localPosition = new Vector3(-46, 0, -1);
            lblServerName = UICreate.createNormalLabel(gameObject, "", 0, 0, 150, 30, 20);
            lblServerName.pivot = UIWidget.Pivot.Center;
            lblServerName.transform.localPosition = new Vector3(115, 0, -1);
            lblNum = UICreate.createNormalLabel(gameObject, "", 0, 0, 150, 30,20);
            lblNum.pivot = UIWidget.Pivot.Center;
            lblNum.transform.localPosition = new Vector3(276, 0, -1);

            // The button sits at x 440, under the panel's last header, and calls onInfo when
            // pressed.
            UISprite img = UICreate.createUISprite(gameObject, "chatInput", 440, 0, onInfo);
            img.depth = 1;
            img.SetDimensions(84, 34);
            UICreate.createNormalLabel(img.gameObject, "查 看", -21, 8, 100, 30,20);
        }

        private void onInfo(GameObject g)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsTeamInfo"));
            // The team id is read from the inherited data member, cast to ProtoTravelTeam, because
            // the data in setData is only a local.
            AppFacade.getInstance().SendNotification("sPeakTeamInfo",(data as ProtoTravelTeam).team_id);
        }

        protected override void setData(object obj)
        {
            ProtoTravelTeam data = obj as ProtoTravelTeam;
            lblName.text = data.team_name;
            lblLeader.text = data.leader_name;
            // Force and member count are numbers, so they are turned into text for the labels.
            lblBattle.text = data.team_force.ToString();
            lblServerName.text = data.server_name;
            lblNum.text = data.teamer_amount.ToString();
        }
    }
}
