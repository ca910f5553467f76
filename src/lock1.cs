/*
 * Clicking this object spends 5000 coins to hide it, if affordable.
 */
using UnityEngine;

public class lock1 : MonoBehaviour {

	void Start ()
	{
	}
	void OnMouseDown()
	{
		if(TotalCoins.staticInstance.totalCoins >= 5000)
		{
			TotalCoins.staticInstance.deductCoins(5000);
			gameObject.SetActive(false);
		}

	}
}
