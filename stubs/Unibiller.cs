// Stand-in for the Unibill billing service. It answers every purchase unpaid: nothing is bought.
using System;

public static class Unibiller
{
	public static void initiatePurchase(string purchasableId)
	{
		Console.WriteLine("billing: " + purchasableId + " not paid; nothing bought");
	}
}
