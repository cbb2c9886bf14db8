/*
 * Builds and updates a small head panel for a selected target: a head icon, level and name labels,
 * an HP percentage and a PlayerInfoPrefab bar, all under one content object. The constructor
 * creates every widget and then calls refreshData with null, which returns at once, so the labels
 * stay empty until real data arrives. refreshData stores the target in _data, and onHeadImageClick
 * later reads it to open a menu for user targets. setHpData updates only the HP widgets.
 * Visibility also depends on the bar's thingId still resolving to a live thing.
 */
using UnityEngine;
using AssemblyCSharp.server;

namespace AssemblyCSharp
{
	public class NpcHeadPanel
	{
		private int px;
		private int py;
		private int pz;
		public GameObject content;
		private Image headImage;
        private UISprite headBg;
		private UILabel lvLabel;
		private UILabel nameLabel;
		private UILabel bloodLabel;
		private PlayerInfoPrefab npcInfo;
		private ThingData _data;
		
		public NpcHeadPanel (GameObject parent,UIEventListener.VoidDelegate onImageClick = null)
		{
			content = UICreate.createGameObject (parent, 0, 0, 0);
            content.name = "npcHeadPanel";
            content.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            if (npcInfo == null)
            {
                // The bar sits to the right of the icon; SetMaxWidth is given the two width limits
                // used by this compact panel.
                npcInfo = UICreate.create<PlayerInfoPrefab>(content, 0, 0, 0);
                npcInfo.name = "npcInfo";
                npcInfo.transform.localPosition = new Vector3(70f, -58.5f, 0.2f);
                npcInfo.SetMaxWidth(70,75);
            }

			if (headImage == null) {
				headImage = UICreate.createImage (content, "", 32, -57, 67, 67);
                headImage.setLocation(32, -57, 0);
				headImage.setDepth (-1);
				// Callers can replace the default click handler, for example to act on a target
				// that is not a user.
				headImage.onClick = (onImageClick == null) ? onHeadImageClick:onImageClick;
				headImage.enable = true;
			}
            if (headBg == null)
            {
                headBg = UICreate.createUISprite(content, "headBg", 30, -57, null, null);
                // Negative depths put the frame behind the icon (-1), so the labels created later,
                // which take the next free depth, draw above both.
                headBg.depth = -2;
                headBg.SetDimensions(68, 68);
                headBg.name = "headBg";
            }   


            if (lvLabel==null){
                
                lvLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
                lvLabel.depth = NGUITools.CalculateNextDepth(content);
                lvLabel.name = "lvLabel";
                lvLabel.fontSize = 18;
				// The level label is left-pivoted at x=65, so refreshData can place the name label
				// right after the level text's measured width.
				lvLabel.pivot = UIWidget.Pivot.Left;
                lvLabel.transform.localPosition = new Vector3(65 , -40,-1);
                lvLabel.text = "";
            }
			if (nameLabel==null){
				nameLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
				nameLabel.depth = NGUITools.CalculateNextDepth(content);
                nameLabel.name = "nameLabel";
                nameLabel.fontSize = 18;
                nameLabel.transform.localPosition = new Vector3(90, -40, -1);
				nameLabel.text="";
			}

			if (bloodLabel==null){
				bloodLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
				bloodLabel.depth = NGUITools.CalculateNextDepth(content);
                bloodLabel.name = "bloodLabel";
                bloodLabel.fontSize = 16;
                bloodLabel.transform.localPosition = new Vector3(82, -59, -1);
				bloodLabel.text="";
			}
			refreshData (null);
		}

		private void onHeadImageClick(GameObject go) {
			// Only user targets open the menu, and never when FuBenUtil.isTowardsWelkin holds; the
			// newbie instance check then blocks it too.
			if (_data.kind==AnKind.USER && !FuBenUtil.isTowardsWelkin())
            {
                if (FuBenUtil.isNewBieFuBen()) return;
				MenuListVO info = new MenuListVO ();
				info.roleID = _data.roleId;
				info.roleName = _data.nickname;
                // Assumes a USER-kind target is an AnData, since its level is read through that
                // cast.
                info.roleLevel = (_data as AnData).lvl;
				// In the two peak modes the menu uses type 1 and a lower anchor (y=105 instead of
				// 176).
				if(FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate()){
					info.type = 1;
					MenuPopUpList.getInstance().showWindow (MenuPopUpList.T_PEAK_VS_DEFAULT, info);
					MenuPopUpList.getInstance().gameObject.transform.localPosition= new Vector3(-136f,105f,0);
				}else{
					MenuPopUpList.getInstance().showWindow (MenuPopUpList.T_DEFAULT, info);
					MenuPopUpList.getInstance().gameObject.transform.localPosition= new Vector3(-136f,176f,0);
				}
			}
		}
		public void refreshData(ThingData data) {
			// Data with no nickname or of type ScData is ignored and leaves the previous target
			// shown.
			if (data == null || data.nickname == null || data is ScData)
                return;
            _data = data;
            if (_data is UsData) {
                headImage.Url = UrlManager.GetImagesPath ("icon/headIcon/u" + (data as UsData).career + "_s.png");
                lvLabel.text = PlayerInfoUtil.ChangeLvl((_data as UsData).lvl);
			} else {
                // A non-UsData target without headSrc returns here, before the name and HP are
                // updated.
                if (data.headSrc == null)return;
                headImage.Url = UrlManager.GetImagesPath ("icon/headIcon/" + data.headSrc + ".png");
			}
			nameLabel.text =LanUtil.StringProfile ("[",data.nickname.ToString (),"]");
            if (data is AnData)
            {
                lvLabel.text = PlayerInfoUtil.ChangeLvl((_data as AnData).lvl);
                // Name x = 65 + level text width + 2. For example, a 30-unit wide level text puts
                // the name at x=97.
                nameLabel.transform.localPosition = new Vector3(65 + lvLabel.localSize.x + 2, -40);
                // The percent is truncated, then clamped to 1..100 so a living target never shows
                // 0%. For example, hp=3 and maxHp=1000 gives 0.3, which truncates to 0 and is
                // clamped to 1, so the label reads "1%". Only hp exactly 0 shows "0%".
                int percent = (int)(((float)(data as AnData).hp / (data as AnData).maxHp) * 100);
                percent = percent < 1 ? 1 : percent;
                percent = percent > 100 ? 100 : percent;
                bloodLabel.text = ((data as AnData).hp == 0? "0":percent.ToString ()) + "%";

                #region 血条
                npcInfo.setValue((data as AnData).hp, (data as AnData).maxHp);
                // This panel has no energy to show, so the energy bar is held full.
                npcInfo.SetEnergy(100, 100);

                // forceUpdate runs only when the target changes, not on every refresh of the same
                // target.
                if (npcInfo.thingId != data.roleId)
                {
                    npcInfo.thingId = data.roleId;
                    npcInfo.forceUpdate();
                }
                #endregion

            }
		}

		public void setLocation(int x,int y,int z=0){
			px=x;
			py=y;
			pz=z;
			content.gameObject.transform.localPosition=new Vector3(x,y,z);
		}

		public void setVisible(bool isVisible){
            // The panel is shown only when asked and the tracked thingId still resolves through
            // ThingUtil.getThingById; otherwise it stays hidden.
            if (content) content.gameObject.SetActive(isVisible && ThingUtil.getThingById(npcInfo.thingId)!=null);

		}

		public void setHpData(AnData data){
			// Uses the same truncate-and-clamp rule as refreshData, so both paths agree on the
			// displayed percentage.
			int percent=(int)(((float)data.hp / data.maxHp) * 100);
			percent = percent < 1 ? 1 : percent;
			percent = percent > 100 ? 100 : percent;
			bloodLabel.text=(data.hp == 0? "0":percent.ToString())+"%";
            npcInfo.setValue(data.hp,data.maxHp);
		}

		public void showEverything(bool isShow){
            // In scene "60400" visibility requests are ignored entirely.
            if (MapConfig.currSceneId == "60400")return;
			// Inside an area, show requests are dropped but hide requests still pass.
			if (FuBenUtil.isInArea && isShow)
				return;
			setVisible (isShow);
		}
	}

}
