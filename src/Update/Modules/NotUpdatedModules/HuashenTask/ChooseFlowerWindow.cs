/*
 * Window offering three flower items as GiveFlowerCell entries priced 9, 99 and 999 on a restyled
 * background; closing it makes the rank panel's model visible again when that panel exists.
 */
using AssemblyCSharp;
using UnityEngine;

public class ChooseFlowerWindow : Window
{

	// Use this for initialization
	protected override void OnStart ()
	{
		InitUI ();
	}
	
	private void InitUI ()
	{
		setSize (802, 447);
		UICreate.createUISprite (content, "titleBg4", 405, 16).SetDimensions (314, 34);
		UICreate.createLabel (content,LanUtil.getValue(110379),297, 16,200,30,20).fontSize=24;

		GiveFlowerCell cell = UICreate.create<GiveFlowerCell>(content,145,-140);
		cell.setValue (200001004);
		cell.price=9;

		cell = UICreate.create<GiveFlowerCell>(content,402,-140);
		cell.setValue (200001005);
		cell.price=99;

		cell = UICreate.create<GiveFlowerCell>(content,660,-140);
		cell.setValue (200001006);
		cell.price=999;

		windowBg.atlas=MyUISettings.atlas3;
		windowBg.spriteName="cellbg1";
	}

	public override void destroy (){
        // The rank panel's model is re-shown before the base teardown runs.
        if (RankModelPanel.instance != null)
            RankModelPanel.instance.SetModelVisible(true);
		base.destroy ();
	}
	
}
