/*
 * Label that shows the team name from a team info message.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class PeakTeamTitle : MonoBehaviour
{
    private UILabel lblName;

    void Awake()
    {
        lblName = UICreate.createNormalLabel(gameObject, "", 0, 0, 240, 30, 22);
    }

    public void setData(Proto50101510 data)
    {
        lblName.text = data.team_name;
    }
}
