/*
 * Clicking starts an Android in-app purchase of inventoryId if the payment manager is initialised,
 * and shows an error dialog otherwise. OnGUI fills the title and price labels from the product
 * details, and shows "Purchased" for items the player owns.
 */
using UnityEngine;

public class BuyItem : MonoBehaviour {

    public string inventoryId;

    public UILabel titleLabel;
    public UILabel priceLabel;
	
	private void OnClick () {
		if(!string.IsNullOrEmpty(this.inventoryId)){
            if (GPaymnetManagerExample.isInited) {
                Singletone<AndroidInAppPurchaseManager>.instance.purchase(this.inventoryId);
            } else {
                AndroidMessage.Create("Error", "PaymnetManagerExample not yet inited");
            }
        }
	}
	
	private void OnGUI(){
		if(GPaymnetManagerExample.isInited)
        {
            var info = Singletone<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails(this.inventoryId);
			// The labels keep their current text until the inventory has details for this product.
			if(info!=null){
	            this.titleLabel.text 	= 	info.title.ToString();
	            this.priceLabel.text 	= 	info.price.ToString();
			}
            if(Singletone<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(this.inventoryId))
            {
				this.priceLabel.text = "Purchased";
            }
        }
	}
}
