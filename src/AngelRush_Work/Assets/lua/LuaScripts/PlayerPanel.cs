/*
 * Builds and maintains the local player's head panel from PlayerData: portrait, level and name, HP
 * and energy bars with text, the VIP icon, the fighting-power number, and optional contract and
 * tip icons. The constructor builds every widget and then calls refreshData, which pulls all
 * values from PlayerData and finishes by updating HP and MP. The panel tracks fighting power
 * between refreshes so that gains and losses can be animated through ChangeFighting.
 * showEverything slides the panel in or out and sets isThisShow. The VIP upgrade effect is
 * deferred while the panel is hidden: isUpgradeVip and upgradevipType record the request, and the
 * effect is replayed when the panel slides back in.
 */
using System;
using UnityEngine;
using AssemblyCSharp.server;

namespace AssemblyCSharp
{
	public class PlayerPanel
	{
		public GameObject content;
		private BattleMode battleMode;
		public Image headImage;
		private UISprite headBg;
		private UILabel lvLabel;
		private UILabel nameLabel;
		private UILabel bloodLabel;
		private UILabel energyLabel;
		private VIPSprite vipSprite;
        private GameObject vipLevelUpEffectGo;
        private UISprite vipTips;
		private int px;
		private int py;
		private int pz;
        private UISprite tipsSprite;
		private UILabel fightingLabel;
		private NumberImage fightingImage;
		/// <summary>
		/// Last fighting value seen by refreshData; 0 means no baseline has been recorded yet.
		/// </summary>
		private int curFighting;
		private int addFighting;
		/// <summary>
		/// Set while a VIP upgrade effect is pending; it stays true when the panel was hidden at
		/// request time.
		/// </summary>
		private bool isUpgradeVip = false;
		/// <summary>
		/// Contract expiry value used by onContractClick, treated there as seconds since 1970 in
		/// local time; 0 or less means not active.
		/// </summary>
		private int leftTicks = 0;
		private UISprite contractSprite;
		/// <summary>
		/// Mirrors the last showEverything call; the VIP effect is only played while this is true.
		/// </summary>
		private bool isThisShow = true;
        public GameObject playinfofabs;
        private PlayerInfoPrefab playerInfoScript;
        /// <summary>
        /// Type passed to the last changeVIPtype call, replayed when a deferred upgrade is shown.
        /// </summary>
        private int upgradevipType = 0;
		private UIPanel uipanel;


        public PlayerPanel (GameObject parent)
		{
			content = UICreate.createGameObject (parent, 0, 0, 0);
            content.name = "playerPanel";
			content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			// A separate UIPanel at depth 12 renders this HUD above lower-depth panels.
			uipanel = content.AddComponent<UIPanel> ();
			uipanel.depth = 12;
			if (playinfofabs == null) {
				// The bar group is assembled by hand: a background, blood and energy sliced
				// sprites created 1 unit wide, and a PlayerInfoPrefab component. updatePlayerHp
				// and updatePlayerMp later find that component through GetComponent.
				playinfofabs = new GameObject ();
				
				UISprite bgSprite = UICreate.createUISprite (playinfofabs, "user_bg", 0, 0, null, MyUISettings.atlas2);
				bgSprite.SetDimensions (285, 120, 1);
				bgSprite.name = "bg";
				bgSprite.pivot = UIWidget.Pivot.Left;
				bgSprite.transform.localPosition = new Vector3 (5, -65, 1);
				
				UISlicedSprite playerBlood = UICreate.createSlicedSprite (playinfofabs, "playerBlood", MyUISettings.atlas2, 0, 0, 1f);
				playerBlood.SetDimensions (1,15);
				playerBlood.name = "playerBlood";
				playerBlood.pivot = UIWidget.Pivot.TopLeft;
				playerBlood.transform.localPosition = new Vector3 (108, -51, 1);
				
				UISlicedSprite playerEnergy = UICreate.createSlicedSprite (playinfofabs, "playerEnergy", MyUISettings.atlas2, 0, 0, 1f);
				playerEnergy.SetDimensions (1, 15,1);
				playerEnergy.name = "playerEnergy";
				playerEnergy.pivot = UIWidget.Pivot.TopLeft;
				playerEnergy.transform.localPosition = new Vector3 (98, -70, 1);
				
				PlayerInfoPrefab infoScript = playinfofabs.AddComponent<PlayerInfoPrefab> ();
				// isLoadChild is turned off because the child sprites are built here instead of
				// being loaded by the component.
				infoScript.isLoadChild = false;
				playinfofabs.transform.parent = content.transform;
				playinfofabs.transform.localPosition = new Vector3 (0, 0, 0.2f);
				playinfofabs.transform.localScale = Vector3.one;
				infoScript.SetMaxWidth (125,135);
				
			}
			if (headImage == null) {
                headImage = UICreate.createImage(content, "", 57, -57, 95, 90);
                // z=-10 brings the portrait in front of the frame and the bars.
                headImage.transform.localPosition = new Vector3(57, -57, -10);
				headImage.setDepth (-1);
				headImage.onClick = onHeadImageClick;
				headImage.enable = true;
				headImage.name = "playerHeadImage";
			}
			if (headBg == null) {
                headBg = UICreate.createUISprite(content, "headBg", 57, -57, null, null);
                headBg.depth = -2;
                headBg.SetDimensions(95, 90);
                headBg.name = "headBg";
			}	
			if (battleMode == null) {
                battleMode = UICreate.create<BattleMode>(content, 0, 0, 0);
                battleMode.name = "BattleMode";
			}
            if (lvLabel == null)
            {
                lvLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
                lvLabel.depth = NGUITools.CalculateNextDepth(content);
                lvLabel.name = "lvLabel";
				lvLabel.pivot = UIWidget.Pivot.Left;
                lvLabel.transform.localPosition = new Vector3(105, -35,-1);
                lvLabel.text = "";
            }
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel (content, "label", 0, 0, 100, 30, 20);
				nameLabel.depth = NGUITools.CalculateNextDepth (content);
				nameLabel.supportEncoding=false;
				nameLabel.name = "nameLabel";
                nameLabel.fontSize = 20;
                nameLabel.transform.localPosition = new Vector3(145, -35,-1);
				nameLabel.text = "";
			}
			if (bloodLabel == null) {
				bloodLabel = UICreate.createLabel (content, "label", 0, 0, 100, 30, 20);
				bloodLabel.overflowMethod = UILabel.Overflow.ClampContent;
				bloodLabel.SetDimensions(125 , 20);
				bloodLabel.depth = NGUITools.CalculateNextDepth (content);
				bloodLabel.name = "bloodLabel";
                bloodLabel.pivot = UIWidget.Pivot.Center;
                bloodLabel.transform.localPosition = new Vector3(170, -59,-1);
				bloodLabel.text = "";
			}
			if (energyLabel == null) {
				energyLabel = UICreate.createLabel (content, "label", 0, 0, 100, 30, 20);
				energyLabel.overflowMethod = UILabel.Overflow.ClampContent;
				energyLabel.SetDimensions(125 , 20);
				energyLabel.depth = NGUITools.CalculateNextDepth (content);
				energyLabel.name = "energyLabel";
                energyLabel.pivot = UIWidget.Pivot.Center;
                energyLabel.transform.localPosition = new Vector3(170, -78,-1);
				energyLabel.text = "";
			}
			if (vipSprite == null) {
                vipSprite = UICreate.CreateVIPSprite(content, PlayerData.getInstance().data.vipType, 254, -75, 44, 60);
                vipSprite.setDepth(3);
                // A collider is added because the VIP sprite needs one to receive the click routed
                // to onVipClick.
                BoxCollider box = vipSprite.gameObject.AddComponent<BoxCollider>();
                box.size = new Vector3(45, 60, 0);
                box.center = Vector3.zero;
                UIEventListener lis = vipSprite.gameObject.AddComponent<UIEventListener>();
                lis.onClick = onVipClick;
			}
			if (fightingLabel == null) {
                fightingLabel = UICreate.createColorLabel(content, LanUtil.getValue(105452), 100, -100, 100, 30, 20);
                fightingLabel.name = "fightingText";
				fightingLabel.effectStyle = UILabel.Effect.Outline;
                fightingLabel.depth = NGUITools.CalculateNextDepth(content);
			}
			if (fightingImage == null) {
                fightingImage = UICreate.create<NumberImage>(content, 155, -100,0);
                // Depth comes from CalculateNextDepth, so the number draws above the widgets
                // created earlier; prefix "f_" and numWidth 12 choose the digit sprites and their
                // spacing.
                fightingImage._depth = NGUITools.CalculateNextDepth(content);
                fightingImage.name = "fightingImage";
				fightingImage.numWidth = 12;
				fightingImage.prefix = "f_";
				curFighting = 0;
				addFighting = 0;
			}
			// Fills every widget from PlayerData, so a panel is never shown blank after
			// construction.
			refreshData ();
		}

        /// <summary>
        /// 鼠标落到血瓶位置时出提示
        /// </summary>
        /// <param name="go"></param>
        void OnBloodClick(GameObject go)
        {
            AudioUtil.biaoqianClickBtnSound();
            string hpText = null;
            int price = 0;
            if (PlayerData.getInstance().data.vipType == 0)
            {
                // Values over 10 are formatted by DataUtils.ToMoneyForm; smaller values are
                // printed as they are.
                if (PlayerData.getInstance().data.currentHp > 10) hpText = DataUtils.ToMoneyForm(PlayerData.getInstance().data.currentHp) + " / " + DataUtils.ToMoneyForm(PlayerData.getInstance().data.MaxBloodCap);
                else hpText = PlayerData.getInstance().data.currentHp + " / " + DataUtils.ToMoneyForm(PlayerData.getInstance().data.MaxBloodCap);
            }
            else
            {
                hpText = LanUtil.getValue(106402);
            }
            //价格=基础消耗+等级*系数比
            price = 500 + PlayerData.getInstance().data.lvl * 90;

            string s = string.Format(LanUtil.getValue(106401), hpText, 10, price);
            TipsPanel.getInstance().ShowWindow(s, LanUtil.getValue(106400),350 , 230, 20, 0, 0, true);
        }

		private void onHeadImageClick(GameObject go) {
			AudioUtil.playClickBtnSound ();
            // The head click does nothing in scene "60100".
            if (MapConfig.currSceneId == "60100")return;
			//角色经验详细信息
            if (ExpPanel.isShow)
            {
                AppFacade.getInstance().SendNotification("hideExpPanel");
                AppFacade.getInstance().SendNotification("hideOrShowBottom", true);
            }
            else
            {
                AppFacade.getInstance().SendNotification("showExpPanel", 10);
                AppFacade.getInstance().SendNotification("hideOrShowBottom", false);
            }
		}

        /// <summary>
        /// 2s后关闭转换vip的特效
        /// </summary>
        private void delayStopVipLevelUpEffect()
        {
            if (this.vipLevelUpEffectGo != null) this.vipLevelUpEffectGo.SetActive(false);
        }

        /// <summary>
        /// 加载转换vip的特效完成回调
        /// </summary>
        /// <param name="param"></param>
        private void loadVipLevelUpEffectComplete(LoadParam param)
        {
            // Runs when the effect bundle finishes loading: it instantiates the effect once,
            // parents it to the VIP sprite so it follows the icon, and schedules
            // delayStopVipLevelUpEffect to deactivate it.
            this.vipLevelUpEffectGo = (UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_VIP_levelUp", typeof(GameObject))) as GameObject);
            this.vipLevelUpEffectGo.transform.parent = this.vipSprite.transform;
            this.vipLevelUpEffectGo.transform.localScale = Vector3.one;
            this.vipLevelUpEffectGo.transform.localPosition = Vector3.zero;
            this.vipLevelUpEffectGo.SetActive(true);

            FrameTimerManager.getInstance("default").add(60, 1, this.delayStopVipLevelUpEffect, null, -1);
        }

        /// <summary>
        /// 播放转换vip的特效
        /// </summary>
        public void upgradeVIPType()
        {
            // The flag is raised first so that a hidden panel returns with it still set, and
            // showEverything(true) later replays the effect.
            this.isUpgradeVip = true;

            if (!this.isThisShow) return;

            // The first request loads the bundle asynchronously; later requests reuse the cached
            // object and only reactivate it.
            if (this.vipLevelUpEffectGo == null)
            {
                LoadManager.getInstance().LoadSceneUnity3d(
                    UrlManager.ModelPath("GUI_VIP_levelUp", "effects/vip"),
                    this.loadVipLevelUpEffectComplete,
                    null, null, null, 2);
            }
            else
            {
                this.vipLevelUpEffectGo.SetActive(true);

                FrameTimerManager.getInstance("default").add(60, 1, this.delayStopVipLevelUpEffect, null, 1);
            }
            // Cleared once the effect has been requested, even if loading is still in progress.
            this.isUpgradeVip = false;
        }

        /// <summary>
        /// 转换vip图标类型
        /// </summary>
        /// <param name="type"></param>
		public void changeVIPtype(int type) {
            this.upgradevipType = type;

		    // Deferred while an upgrade is pending on a hidden panel; showEverything(true) calls
		    // this again with upgradevipType.
		    if (this.isUpgradeVip && !this.isThisShow) return;

            // The icon is set from PlayerData's vipType, not from the type argument; the argument
            // only gates the Warehouse function below.
            this.vipSprite.SetType(PlayerData.getInstance().data.vipType);

            MainWinUtil.OpenFunction("Warehouse", type != 0 && WarehouseUtil.isReachLvl);
		}

		public void updateContract(int leftTick){
			// A -1 update does not overwrite an active positive value, so an existing contract
			// keeps its expiry.
			if (leftTicks > 0 && leftTick == -1)
				return;

			leftTicks = leftTick;
			if (contractSprite == null) {
				contractSprite = UICreate.createUISprite (content, "contract", 265, -100,onContractClick);
				contractSprite.SetDimensions (50, 50);
			}
			// Active contracts are tinted white, inactive ones cyan.
			if (leftTick > 0)
				contractSprite.color = Color.white;
			else
				contractSprite.color = new Color (0f, 1f, 1f);

			// Below level 20 or in the newbie instance the icon is destroyed. Unity's null check
			// reports a destroyed object as null, so once destruction completes the next call
			// creates a fresh sprite.
			if (PlayerData.getInstance().data.lvl < 20 || FuBenUtil.isNewBieFuBen())
				UnityEngine.Object.Destroy (contractSprite.gameObject);
		}

        public void updatePlayerHp()
        {
            // The PlayerInfoPrefab component on playinfofabs is looked up once and cached for
            // later HP and MP updates.
            if (playerInfoScript == null)
            {
                playerInfoScript = playinfofabs.GetComponent<PlayerInfoPrefab>();
            }
            playerInfoScript.setValue(PlayerData.getInstance().data.hp, PlayerData.getInstance().data.maxHp);
            // Shows absolute values such as "350/1200", unlike the percentage used on the NPC
            // panel.
            bloodLabel.text = PlayerData.getInstance().data.hp + "/" + PlayerData.getInstance().data.maxHp;
        }

        /// <summary>
        /// MP is passed in by the caller, while the maximum is always read from PlayerData.
        /// </summary>
        internal void updatePlayerMp(int body)
        {
            if (playerInfoScript == null)
            {
                playerInfoScript = playinfofabs.GetComponent<PlayerInfoPrefab>();
            }
            playerInfoScript.SetEnergy(body, PlayerData.getInstance().data.maxMp);
            energyLabel.text = (body) + "/" + PlayerData.getInstance().data.maxMp;

        }

        /// <summary>
        /// 更新玩家的基本数据
        /// </summary>
		public void refreshData() {
			headImage.Url = UrlManager.GetImagesPath ("icon/headIcon/u" + PlayerData.getInstance().data.career + "_s.png");
            lvLabel.text = PlayerInfoUtil.ChangeLvl(PlayerData.getInstance().data.lvl);
            nameLabel.transform.localPosition = new Vector3(105 + lvLabel.localSize.x + 2, -35);
			nameLabel.text = LanUtil.StringProfile ("[",PlayerData.getInstance().data.nickname.ToString (),"]");

			fightingImage.setNum (PlayerData.getInstance().data.fighting,"");
			// Shifts the number right by 12 units for every digit beyond the first. For example,
			// 12345 has 5 digits, so x = 155 + 4 × 12 = 203.
			fightingImage.setLocation (155 + (PlayerData.getInstance().data.fighting.ToString().Length-1) * 12,-100,0);
			// The first refresh, or any refresh while the baseline is below 1, only records the
			// value and shows no change animation.
			if (curFighting < 1) {
				curFighting = PlayerData.getInstance().data.fighting;
			} else {
				// During a scene change the baseline is reset silently, so reloaded values are not
				// shown as a gain.
				if (LoadingScreen.isChangeScene) {
					curFighting = PlayerData.getInstance().data.fighting;
				} else {
					// For example, a baseline of 1000 and a new value of 1200 give addFighting
					// 200. ShowChange(1000, 200) runs and, since the change is positive,
					// NewBieUtil.checkFighting is called. The change is not shown in
					// XianYuZhengBa, in world boss instances or in scene "60100".
					addFighting = PlayerData.getInstance().data.fighting - curFighting;
                    if (addFighting != 0 && !FuBenUtil.isInXianYuZhengBa && !FuBenUtil.isWorldBossFuBen() && MapConfig.currSceneId != "60100")
                    {
						ChangeFighting.GetInstance().ShowChange (curFighting, addFighting);
                        if (addFighting > 0) NewBieUtil.checkFighting();
                    }
					// The baseline always advances, even when the animation was suppressed.
					curFighting = PlayerData.getInstance().data.fighting;
				}
			}
            updatePlayerHp();
            updatePlayerMp(PlayerData.getInstance().data.mp);
        }
        void onVipClick(GameObject go)
		{
            // Like the head click, the VIP click is ignored in scene "60100".
            if (MapConfig.currSceneId == "60100") return;
            //打开vip
            AudioUtil.biaoqianClickBtnSound();
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("vip", 0, 0, null));
		}
		
		void onContractClick(GameObject go)
		{
			// The 1970 epoch is converted to local time, so the date shown is the local calendar
			// date.
			DateTime startTime =TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
			// Appending seven zeros multiplies the seconds by 10^7, which converts them to
			// 100-nanosecond TimeSpan ticks. For example, 5 becomes 50000000 ticks, or 5 seconds.
			long lTime = long.Parse(leftTicks + "0000000");
			TimeSpan toNow = new TimeSpan(lTime);  
			DateTime targetDt = startTime.Add(toNow);

			string endTimeStr = string.Format(LanUtil.getValue (10738),targetDt.ToString("yyyy/MM/dd"));
			string s = LanUtil.getValue (107538);
			// Without an active contract, the date text is replaced by a fixed message.
			if (leftTicks <= 0)
				endTimeStr = LanUtil.getValue (107539);
			s = string.Format (s,endTimeStr);
			TipsPanel.getInstance().ShowWindow(s, "", 510, 300, 20, 0, 0, true);
		}
		
		public void setLocation(int x,int y,int z=0){
			// The position is stored so showEverything can slide the panel back to it; call this
			// before showEverything.
			px=x;
			py=y;
			pz=z;
			content.gameObject.transform.localPosition=new Vector3(x,y,z);
		}
		
		public void setVisible(bool isVisible){
			content.gameObject.SetActive(isVisible);
		}
		
		public void showEverything(bool isShow){
			isThisShow=isShow;
			if (isShow) {
				// Slides back to the position stored by setLocation, then replays any VIP upgrade
				// that was deferred while the panel was hidden.
				iTween.MoveTo (content.gameObject, iTween.Hash("position", new Vector3(px, py, pz), "time", MainWinUtil.flashShowTime, "islocal", true,"oncomplete","SwithOutEnd"));
				if (this.isUpgradeVip) {
                    this.changeVIPtype(this.upgradevipType);

                    // changeVIPtype runs first so the icon already has its new look when the
                    // effect plays.
                    this.upgradeVIPType();
                }
            } else {
				// Hiding slides the panel 300 left and 190 up from its stored position, rather
				// than deactivating it.
				iTween.MoveTo (content.gameObject, iTween.Hash ("position", new Vector3 (px - 300, py + 190, pz), "time", MainWinUtil.flashHideTime, "islocal", true,"oncomplete","SwithOutEnd"));
			}
		}

        /// <summary>
        /// 获得血瓶信息
        /// </summary>
        /// <param name="data"></param>
		public void GetBloodInfo(BloodPoolData data)
		{
        }

		public void UseMedicine()
        {
        }

 		internal void showVip(bool show)
        {
            // Controls the same object as SetWatchingStatue, but with the opposite sense of its
            // flag.
            if (vipSprite) vipSprite.gameObject.SetActive(show);
        }
        
        /// <summary>
        /// 显示或隐藏vip图标
        /// </summary>
        /// <param name="p"></param>
        internal void SetWatchingStatue(bool p)
        {
            // While watching (p is true) the VIP icon is hidden.
            if (vipSprite != null) vipSprite.gameObject.SetActive(!p);
        }

        /// <summary>
        /// 显示感叹号
        /// </summary>
        /// <param name="show"></param>
        public void ShowTips(bool show)
        {
            if (show)
            {
                // The tip sprite is created once and reused, so repeated show calls do not stack
                // icons.
                if (tipsSprite == null)
                {
                    tipsSprite = UICreate.createUISprite(content, "tipsIcon", 28, -20, null, null);
                    tipsSprite.name = "tipsSprite";
                    tipsSprite.depth = 3;
                    tipsSprite.SetDimensions(15, 15);
                }
            }
            else
            {
                if (tipsSprite != null)
                {
                    // Destroyed and set to null on hide, so the next show creates a new sprite.
                    UnityEngine.Object.Destroy(tipsSprite.gameObject);
                    tipsSprite = null;
                }
            }
        }

        public void ShowVIPTips(bool show)
        {
            if (show)
            {
                if (vipTips == null)
                {
                    // This tip is parented to the VIP sprite, so it moves with the VIP icon and
                    // hides with it.
                    vipTips = UICreate.createUISprite(vipSprite.gameObject, "tipsIcon", 15, 25, null, null);
                    vipTips.name = "vipTips";
                    vipTips.depth = 5;
                    vipTips.SetDimensions(15, 15);
                }
            }
            else
            {
                if (vipTips != null)
                {
                    // As with ShowTips, the tip is destroyed and set to null so a later show
                    // recreates it.
                    UnityEngine.Object.Destroy(vipTips.gameObject);
                    vipTips = null;
                }
            }
        }
	}
}
