/*
 * Builds and drives a fixed-size window for a repeating task chain. InitUI lays out the static
 * art, labels and buttons once, then asks for task info by sending sLoopTaskInfo, and setData
 * redraws the window from each Proto51400344 reply. The window's state is data, the last message,
 * and star, the last star count drawn. Click handlers read data and send notifications (accept,
 * deliver, finish all, refresh star) rather than changing the view themselves. Three containers
 * split the layout: container1 for a task still in progress, container2 for the award buttons of a
 * finished one, and container3 for the reward item icons.
 */
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;
using UnityEngine;

public class LoopTaskWindow :Window
{
	private UILabel lblExp;
	private UILabel lblExpAward;
	private UILabel lblCopper;
	private UILabel lblCopperAward;
	private UILabel lblCopperSpend;
	private UILabel lblGoldSpend;
	private UILabel lblDesc;
	private UILabel lblGold;
	private UILabel lblProgress;
	private UILabel lblStep;
	private UILabel lblTarget;

	private Button btnAward;
	private Button btnDoubleAward;
	private Button btnGo;

	private UIAtlasSimpleBg imgFinish;
	private UIAtlasSimpleBg btnFresh;
	private GameObject btnEffect;
	private List<UIAtlasSimpleBg> listStar;
	private GameObject container1;
	private GameObject container2;
	private GameObject container3;

	private LoopTaskMediaor mediator;
	private Proto51400344 data;

	/// <summary>
	/// The mediator is registered before InitUI because InitUI ends by sending sLoopTaskInfo;
	/// destroy later removes it by LoopTaskMediaor.NAME.
	/// </summary>
	protected override void OnStart ()
	{
		mediator = new LoopTaskMediaor (this);
		AppFacade.getInstance ().RegisterMediator (mediator);

		InitUI ();
	}
	
	private void InitUI ()
	{
		setSize (974, 535);

		// Empty holders that setData switches as groups: container1 and container2 are shown
		// alternately by task status, and container3 collects the reward icons so its child count
		// tells whether they were built.
		container1 = UICreate.createGameObject (content, 0, 0, 0);
		container2 = UICreate.createGameObject (content, 0, 0, 0);
		container3 = UICreate.createGameObject (content, 0, 0, 0);

		UICreate.createUISprite (content, "defaultBaseboard1", 243, -282).SetDimensions (426, 468);
		UICreate.createUISprite (content, "defaultBaseboard5", 242, -372).SetDimensions (395, 240);

		UICreate.createUISprite (content, "defaultBaseboard2", 717, -282).SetDimensions (494, 464);
		UICreate.createUISprite (content, "defaultBaseboard3", 723, -269).SetDimensions (457, 343);
		UICreate.createUISprite (content, "scroll", 503, -268).SetDimensions (36, 350);

		UICreate.createUISprite (content, "titleBg3", 237, -84).SetDimensions (366, 33);
		UICreate.createUISprite (content, "titleBg3", 720, -76).SetDimensions (366, 33);

		UICreate.createUISprite (content, "money_1", 720, -250);
		UICreate.createUISprite (container1, "money_1", 647, -412).depth = 2;

		UICreate.createUISprite (content, "money_3", 198, -426).depth = 2;

		UIAtlasSimpleBg imgAward1 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "exp", "uiatlas"), 570, -250, 1, 1);
		imgAward1.depth = 1;

		UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "txt_bg", "uiatlas"), 252, -426, 151, 27);
		bg.depth = 1;
		UIAtlasSimpleBg bg1 = UICreate.createUIAtlasSimpleBg (container1, UrlManager.ModuleAtlasPath ("loopTask", "txt_bg", "uiatlas"), 704, -411, 151, 27);
		bg1.depth = 1;

		UIAtlasSimpleBg bg2 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "num", "uiatlas"), 154, -84);
		bg2.depth = 1;
		UIAtlasSimpleBg bg3 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "target", "uiatlas"), 633, -123);
		bg3.depth = 1;

		UIAtlasSimpleBg bg4 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "task", "uiatlas"), 571, -123);
		bg4.depth = 1;
		UIAtlasSimpleBg bg5 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "task", "uiatlas"), 571, -210);
		bg5.depth = 1;

		UIAtlasSimpleBg bg6 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "bg1", "uiatlas"), 233, -84);
		bg6.depth = 1;

		UIAtlasSimpleBg bg7 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "award", "uiatlas"), 314, -84);
		bg7.depth = 1;

		UIAtlasSimpleBg bg8 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "award", "uiatlas"), 633, -210);
		bg8.depth = 1;

		UIAtlasSimpleBg bg9 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "line", "uiatlas"), 241, -402, 366, 3);
		bg9.depth = 1;

		UIAtlasSimpleBg bg10 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "line", "uiatlas"), 734, -143, 378, 3);
		bg10.depth = 1;
		UIAtlasSimpleBg bg11 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "line", "uiatlas"), 734, -230, 378, 3);
		bg11.depth = 1;
		UIAtlasSimpleBg bg12 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "line", "uiatlas"), 734, -355, 378, 3);
		bg12.depth = 1;

		imgFinish = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "finish", "uiatlas"), 850, -300);
		imgFinish.depth = 1;

		UIAtlasSimpleBg btnFinish = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "button_bg", "uiatlas"), 254, -311, 150, 59);
		btnFresh = UICreate.createUIAtlasSimpleBg (container1, UrlManager.ModuleAtlasPath ("loopTask", "button_bg2", "uiatlas"), 882, -382, 86, 36);
		btnFresh.depth = btnFinish.depth = 1;

		// Both effects are created inactive under btnFresh; btnEffect keeps the reference to the
		// GUI_renovate one, which is the one onRefreshStar restarts.
		btnEffect = UICreate.createEffect (btnFresh.gameObject, UrlManager.ModelPath ("GUI_renovateStar", "effects")).gameObject;
		btnEffect.SetActive (false);
		btnEffect = UICreate.createEffect (btnFresh.gameObject, UrlManager.ModelPath ("GUI_renovate", "effects")).gameObject;
		btnEffect.SetActive (false);

		// The cyan tint set here is what onFinishAll reads: any colour other than white makes the
		// finish-all click do nothing.
		if (PlayerData.getInstance ().data.vipType + 1 - 100 < 5)
			btnFinish.color = new Color (0, 1, 1);
		
		listStar = new List<UIAtlasSimpleBg> ();
		// Five star icons, 27 units apart from x=643, start cyan-tinted, each with an inactive
		// gold-star effect as child 0; refreshStar whitens the first task_star of them and replays
		// that child.
		for (int i = 0; i < 5; i++) {
			listStar.Add (UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("loopTask", "star", "uiatlas"), 643 + i * 27, -376));
			listStar [i].depth = 1;
			listStar [i].color = new Color (0, 1, 1);
			UICreate.createEffect (listStar [i].gameObject, UrlManager.ModelPath ("GUI_RCRW_GoldStar", "effects")).gameObject.SetActive (false);
		}

		lblExpAward = UICreate.createNormalLabel (content, "", 597, -244);
		lblCopperAward = UICreate.createNormalLabel (content, "", 737, -244);
		lblCopperSpend = UICreate.createNormalLabel (container1, LanUtil.getValue ("100130"), 544, -404, 300, 50);
		lblCopperSpend.depth = 2;

		lblGoldSpend = UICreate.createNormalLabel (content, "", 131, -419, 300, 50);
		lblGoldSpend.depth = 2;

		lblDesc = UICreate.createNormalLabel (content, LanUtil.getValue ("100131"), 167, -350, 200, 60);
		lblGold = UICreate.createNormalLabel (content, "50");
		lblProgress = UICreate.createNormalLabel (content, string.Format (LanUtil.getValue ("100132"), 1, 10), 166, -452, 200, 50);
		lblStep = UICreate.createNormalLabel (content, "", 685, -67);
		lblTarget = UICreate.createNormalLabel (content, "", 547, -154, 500, 50);

		UICreate.createNormalLabel (content, LanUtil.getValue ("100124"), 68, -305, 200, 50);
		UICreate.createNormalLabel (content, LanUtil.getValue ("100143"), 544, -368);

		UICreate.createNormalLabel (container2, LanUtil.getValue ("100144"), 690, -470, 200, 50);

		btnAward = UICreate.createButton (container2, LanUtil.getValue ("100145"), 870, -397, 125, 60);
		btnAward.onClick = onAward;
		btnDoubleAward = UICreate.createButton (container2, LanUtil.getValue ("100146"), 870, -475, 125, 60);
		btnDoubleAward.onClick = onDoubleAward;
		UICreate.createEffect (btnDoubleAward.gameObject, UrlManager.ModelPath ("GUI_getDouble", "effects"));


		btnGo = UICreate.createButton (container1, LanUtil.getValue ("100147"), 870, -475, 125, 60);
		btnGo.onClick = onGo;

		// The clickable part of the finish-all and refresh buttons is a label given a BoxCollider,
		// offset to cover the button art; the handler receives the label, so onFinishAll looks at
		// the label's parent for the tint.
		UILabel lbl = UICreate.createNormalLabel (btnFinish.gameObject, LanUtil.getValue ("100148"), -60, 8, 200, 50);
		lbl.depth = 2;
		BoxCollider bc = lbl.gameObject.AddComponent<BoxCollider> ();
		bc.center = new Vector3 (60, -6, 0);
		bc.size = new Vector3 (150, 50, 0);
		UIEventListener.Get (lbl.gameObject).onClick = onFinishAll;

		lbl = UICreate.createNormalLabel (btnFresh.gameObject, LanUtil.getValue ("100149"), -40, 8);
		lbl.depth = 2;
		bc = lbl.gameObject.AddComponent<BoxCollider> ();
		bc.center = new Vector3 (40, -4, 0);
		bc.size = new Vector3 (85, 50, 0);
		UIEventListener.Get (lbl.gameObject).onClick = onRefreshStar;

		// Requests the current task info as the last setup step, once every label and container
		// that setData writes exists.
		AppFacade.getInstance ().SendNotification ("sLoopTaskInfo");
	}

	/// <summary>
	/// Stores msg for the click handlers and redraws the whole view; every change to what the
	/// window shows after setup happens here.
	/// </summary>
	public void setData (Proto51400344 msg)
	{
		data = msg;

		// An index of 0 closes the window instead of drawing it.
		if (msg.routine_task_index == 0) {
			destroy ();
			return;
		}

		lblGoldSpend.text = string.Format (LanUtil.getValue ("100150"), msg.fast_gold.gold);
		// Progress counts the tasks done before the current one: at routine_task_index 3 with
		// total_routine_size 10 the arguments are 2 and 10.
		lblProgress.text = string.Format (LanUtil.getValue ("100132"), msg.routine_task_index - 1, msg.total_routine_size);
		lblStep.text = string.Format (LanUtil.getValue ("100151"), msg.routine_task_index);

		JSONObject json = ConfigManager.getInstance ().getMiniJson ("routine");
		// Only status 2 enables the go button with text 100152; onGo compares the button text
		// against that same string to decide whether to send sAcceptTask.
		if (msg.routine_task.status == 2) {
			btnGo.setText (LanUtil.getValue ("100152"));
			btnGo.enable = true;
		} else {
			btnGo.setText (LanUtil.getValue ("100153"));
			btnGo.enable = false;
		}

		// The target text is read from the routine config under the key
		// "<task_id>.after_accept.desc" and passed through TaskTrackVO for its track text.
		lblTarget.text = new TaskTrackVO (JsonUtil.getString (json, msg.routine_task.task_id + ".after_accept.desc")).trackText;
		lblExpAward.text = msg.task_award_exp.ToString ();
		lblCopperAward.text = msg.task_award_money.copper.ToString ();

		// Status 4 shows the finish image, and its active flag then picks which of container1 or
		// container2 is visible, so the two are never shown together.
		imgFinish.gameObject.SetActive (msg.routine_task.status == 4);
		container1.SetActive (!imgFinish.gameObject.activeSelf);
		container2.SetActive (imgFinish.gameObject.activeSelf);
		// Reward icons are built only while container3 is empty, so they come from the first
		// message this window receives and later calls leave them as they are.
		if (container3.transform.childCount == 0) {
			showAward1 (msg);
			showAward2 (msg);
		}

		// A full 5 stars or status 3 tints the refresh button cyan, which onRefreshStar treats as
		// disabled.
		if (msg.routine_task.task_star == 5 || msg.routine_task.status==3)
			btnFresh.color = new Color (0, 1, 1);
		else
			btnFresh.color = Color.white;

		refreshStar (msg.routine_task.task_star);
	}

	private void onFinishAll (GameObject g)
	{
		// g is the collider label, and its parent carries the tint set in InitUI; without data
		// there is no gold cost to show, so the click is ignored.
		if (g.transform.parent.GetComponent<UIAtlasSimpleBg> ().color != Color.white || data == null)
			return;
		// The alert shows the gold cost from the last message; sTaskFinishAll is sent only from
		// its confirm callback.
		MyAlert.cancelEnable = true;
		MyAlert.getInstance ().showWindow (string.Format (LanUtil.getValue ("100128"), data.fast_gold.gold), onConfirm);
	}

	private void onConfirm ()
	{
		AppFacade.getInstance ().SendNotification ("sTaskFinishAll");
	}

	private void onRefreshStar (GameObject g)
	{
		if (btnFresh.color == Color.white && data != null) {
			// Deactivating and then activating restarts the effect even if it is still playing.
			btnEffect.SetActive (false);
			btnEffect.SetActive (true);
			AppFacade.getInstance ().SendNotification ("sRefreshStar", data.routine_task.task_id);
		}
	}

	/// <summary>
	/// Star count from the previous refreshStar call; 0 means nothing has been drawn yet, which
	/// suppresses the star effects on first display.
	/// </summary>
	private int star = 0;

	/// <summary>
	/// Lights the first num stars and tints the rest cyan; effects replay on every lit star only
	/// when the count rose from a non-zero value, so going from 2 to 3 restarts the effects on
	/// stars 0, 1 and 2, while a first draw of 3 plays none. A num above 5 lights all five, and 0
	/// or less lights none.
	/// </summary>
	private void refreshStar (int num)
	{
		for (int i = 0; i < listStar.Count; i++) {
			if (i < num) {
				listStar [i].color = Color.white;
				if (star != 0 && num > star) {
					listStar [i].transform.GetChild (0).gameObject.SetActive (false);
					listStar [i].transform.GetChild (0).gameObject.SetActive (true);
				}
			} else
				listStar [i].color = new Color (0, 1, 1);
		}

		star = num;
		// The exp reward label colour follows the new count: white below 4, magenta at 4, orange
		// at 5 or more.
		if (star < 4)
			lblExpAward.color = Color.white;
		else if (star == 4)
			lblExpAward.color = new Color (1, 0, 1);
		else
			lblExpAward.color = new Color (1, 0.5f, 0);

		// The refresh button's first child stays visible until all five stars are reached.
		btnFresh.transform.GetChild (0).gameObject.SetActive (star != 5);
	}

	/// <summary>
	/// Re-requests task info so the window redraws through setData after an award.
	/// </summary>
	public void awardResult ()
	{
		AppFacade.getInstance ().SendNotification ("sLoopTaskInfo");
	}

	private void onGo (GameObject g)
	{
		if (btnGo.getText () == LanUtil.getValue ("100152")) {
			AppFacade.getInstance ().SendNotification ("sAcceptTask", data.routine_task.task_id);
		}
		// The window closes on every click, whether or not a task was accepted.
		destroy ();
	}

	private void onAward (GameObject g)
	{
		if (data != null)
			AppFacade.getInstance ().SendNotification ("sDeliverTask", data.routine_task.task_id);
	}

	/// <summary>
	/// Differs from onAward only in sending the task id followed by 1 in a list instead of the bare
	/// id.
	/// </summary>
	private void onDoubleAward (GameObject g)
	{
		if (data != null)
			AppFacade.getInstance ().SendNotification ("sDeliverTask", new List<int> () { data.routine_task.task_id, 1 });
	}

	private void showAward1 (Proto51400344 msg)
	{
		for (int i = 0; i < msg.extra_item.Count; i++) {
			// Centres the row on x=283 with 83-unit spacing: with 3 items the start is 283 - 249/2
			// = 283 - 124 = 159 (integer division), giving icons at 159, 242 and 325.
			ToolImage image1 = UICreate.create<ToolImage> (container3, 283 - msg.extra_item.Count * 83 / 2 + i * 83, -197);
			image1.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			image1.showBind = true;
			image1.cellType = 12;
			image1.setPackImageDepth (2);
			ToolVO vo1 = MoreUtil.PackVo (msg.extra_item [i].id.ToString ());
			vo1.bind = msg.extra_item [i].bind;
			vo1.counts = msg.extra_item [i].amount;
			image1.Value = vo1;
		}
	}

	private void showAward2 (Proto51400344 msg)
	{
		for (int i = 0; i < msg.task_award_item.Count; i++) {
			// Task award icons line up left to right from x=588 instead of being centred.
			ToolImage image2 = UICreate.create<ToolImage> (container3, 588 + i * 83, -310);
			image2.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			image2.cellType = 12;
			image2.setPackImageDepth (2);
			ToolVO vo = MoreUtil.PackVo (msg.task_award_item [i].id.ToString ());
			vo.bind = msg.task_award_item [i].bind;
			vo.counts = msg.task_award_item [i].amount;
			image2.Value = vo;
		}
	}

	protected override void OnUpdate ()
	{
		if (Input.GetMouseButton (0)) {				
			string urlString = lblTarget.GetUrlAtPosition (UICamera.lastHit.point);
			if (!string.IsNullOrEmpty (urlString)) {
			}
		}
	}

	/// <summary>
	/// After the base teardown, unregisters the mediator and unloads the module's atlas.
	/// </summary>
	public override void destroy ()
	{
		base.destroy ();

		AppFacade.getInstance ().RemoveMediator (LoopTaskMediaor.NAME);
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("loopTask", "uiatlas"));
	}
}
