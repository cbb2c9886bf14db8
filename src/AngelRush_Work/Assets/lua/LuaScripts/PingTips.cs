/*
 * A Unity component that shows a two-line label with a latency reading and a clock shifted by an
 * offset derived from GlobalVar.server_tick. Every 2.5 seconds hert stamps lastTime and calls
 * GameLoader.Instance.onHeart. When onHert is later called, it turns the time since that stamp
 * into the displayed ping. Every second refresh redraws the label from diff and timeDiff, so the
 * shown ping updates only on the next refresh.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

/// <summary>
/// 显示ping值
/// </summary>
public class PingTips : MonoBehaviour
{
    public static PingTips instance;
    private long timeDiff = 0;
    private UILabel lblTips;
    private Vector3 pos;
    private long lastTime = 0;
    private int diff = 0;



    void Start()
    {
        instance = this;
        gameObject.name = "PingTips";
        pos = transform.localPosition;
        
        this.lblTips = UICreate.createNormalLabel(gameObject, "", 0, 0, 150, 50, 20);
        this.lblTips.fontSize = 18;
        InvokeRepeating("refresh", 1.0f, 1.0f);
        InvokeRepeating("hert", 1.0f, 2.5f);
    }

    private void refresh()
    {
        // Computed once, after server_tick exceeds 10000: UTC seconds since 1970 minus
        // server_tick. For example, 1000 local seconds and a tick of 990 give 10, so the clock
        // shows now minus 10 seconds.
        if (timeDiff == 0 && GlobalVar.server_tick > 10 * 1000)
            timeDiff = (DateTime.Now.ToUniversalTime().Ticks - new DateTime(1970, 1, 1).Ticks) / 10000000 - GlobalVar.server_tick;

        // Up to 300 ms the ping is green, 301 to 599 yellow, and 600 or more red; the branches
        // differ only in that color code.
        if (this.diff <= 300)
        {
            this.lblTips.text = String.Format("[fff100]Ping:[00ff00]{0}ms\n[-]" + LanUtil.getValue(110338) + ":[-][00ff00]{1}[-][-]", this.diff, System.DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss"));
        }
        else if (this.diff < 600)
        {
            this.lblTips.text = String.Format("[fff100]Ping:[fff100]{0}ms\n[-]" + LanUtil.getValue(110338) + ":[-][00ff00]{1}[-][-]", this.diff, System.DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss"));
        }
        else
        {
            this.lblTips.text = String.Format("[fff100]Ping:[ff0000]{0}ms\n[-]" + LanUtil.getValue(110338) + ":[-][00ff00]{1}[-][-]", this.diff, System.DateTime.Now.AddSeconds(-timeDiff).ToString("HH:mm:ss"));
        }
    }

    public void onHert()
    {
        this.diff = DateDiff(DateTime.Now.Ticks, this.lastTime);
        // The reading is reduced by 70 ms and floored at 20: 150 ms elapsed shows 80, and 50 ms
        // shows 20.
        this.diff = Math.Max(this.diff - 70,20);
    }

    private void hert()
    {
        // No heartbeat is sent while TipDialog is open, so lastTime keeps its previous stamp.
        if (TipDialog.IsOpen())
            return;

		this.lastTime = DateTime.Now.Ticks;
        GameLoader.Instance.onHeart();
    }

    private int DateDiff(long ticks1, long ticks2)
    {
        TimeSpan ts1 = new TimeSpan(ticks1);
        TimeSpan ts2 = new TimeSpan(ticks2);
        // Duration makes the argument order irrelevant, and the clamp keeps the cast in range when
        // lastTime is still 0.
        TimeSpan ts = ts1.Subtract(ts2).Duration();

        return (int)Math.Min(ts.TotalMilliseconds, int.MaxValue);
    }

    public void showEverything(bool s)
    {

        // pos is zero until Start records a nonzero position, and toggling is skipped then. Hiding
        // moves the label 300 units along each axis instead of deactivating it.
        if (pos == Vector3.zero)
            return;

        if (s)
            transform.localPosition = pos;
        else
            transform.localPosition = pos - Vector3.one * 300;
    }
}
