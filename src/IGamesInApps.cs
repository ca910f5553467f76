/*
 * Initializes Google in-app billing with the configured key on Start, then grants coins on each
 * successful purchase by matching the product ID against allSkus by position.
 */
using UnityEngine;

public class IGamesInApps : MonoBehaviour
{
	public string[] allSkus;
	public string key ;
	
    private static IGamesInApps _instance;
		
	public static IGamesInApps Instance
    {
        get
        {
            // Looks up the scene instance lazily on first access.
            if (_instance == null)
            {
                _instance = FindObjectOfType<IGamesInApps>();
            }
            return  _instance;
        }

    }
	
    void Start()
    {
		GoogleIAB.init(key);
		GoogleIABManager.purchaseSucceededEvent += purchaseSucessEvent;
	}

	void OnDestroy()
	{
		// Unsubscribing stops the event from calling a destroyed object.
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucessEvent;
	}
	
	
	public void purchaseSucessEvent(GooglePurchase purchase)
    {
	Debug.Log("Purchased successfully");
	// Checks run in order, so an ID not among the first three reads up to allSkus[5]; the array
	// needs six entries.
	if(purchase.productId==allSkus[0]){
		TotalCoins.staticInstance.AddCoins(2000);
}
else if(purchase.productId==allSkus[1]){
	TotalCoins.staticInstance.AddCoins(10000);
}
else if(purchase.productId==allSkus[2]){
	TotalCoins.staticInstance.AddCoins(25000);
}
else if(purchase.productId==allSkus[3]){
}
else if(purchase.productId==allSkus[4]){
}
else if(purchase.productId==allSkus[5]){
	
}
}

}
