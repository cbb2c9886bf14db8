using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// List cell offering one flower item. createChildren builds an icon, a price label and a give
/// button. setData names the cell after the item and loads its image, so item 101 loads
/// images/item/101.png. The button sends sGiveFlower with the cell's data.
/// </summary>
public class GiveFlowerCell : ListCell
{
    private Image icon;
    private UILabel priceLabel;

    protected override void createChildren()
    {
        icon = UICreate.createImage(gameObject, "", 0, 60, 80, 80);
        priceLabel = UICreate.createLabel(gameObject, "", 0, -10, 150, 30, 20);
        UICreate.createButton(gameObject, LanUtil.getValue(110380), 0, -70).onClick = onGive;
    }

    protected override void setData(object obj)
    {
        name = obj.ToString();
        icon.Url = UrlManager.GetImagesPath("item/" + obj + ".png");
    }

    public int price
    {
        // Write-only: the value is formatted into a localized template.
        set { priceLabel.text = string.Format(LanUtil.getValue(100150), value); }
    }

    private void onGive(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sGiveFlower", data);
    }
}
