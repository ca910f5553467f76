/*
 * Holds the coin balance: it is read from PlayerPrefs key totalCoins on Awake and written back
 * after each AddCoins or deductCoins.
 */
using UnityEngine;

public class TotalCoins : MonoBehaviour
{
	public static TotalCoins staticInstance;
	public int totalCoins;

	void Awake()
	{
		staticInstance = this;
		totalCoins = PlayerPrefs.GetInt("totalCoins");
	}

	public void AddCoins(int coins)
	{
		totalCoins += coins;
		PlayerPrefs.SetInt("totalCoins", totalCoins);
	}

	public void deductCoins(int coins)
	{
		totalCoins -= coins;
		PlayerPrefs.SetInt("totalCoins", totalCoins);
	}
}
