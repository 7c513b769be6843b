// Stand-in for the billing plug-in's store helper: the store answers unpaid. Only a test's own
// call to SetPaid makes it answer paid.
using UnityEngine;

public static class GameBillingManagerExample
{
    private static bool paid;

    public static void SetPaid(bool value)
    {
        paid = value;
    }

    public static void init()
    {
        PlayerLoop.Output("billing: init");
    }

    /// <summary>A paid "buy50stars" hands 50 to the main camera's increaseStars.</summary>
    public static void purchase(string sku)
    {
        if (!paid)
        {
            PlayerLoop.Output("billing: " + sku + " not purchased");
            return;
        }
        PlayerLoop.Output("billing: " + sku + " purchased");
        if (sku == "buy50stars")
        {
            GameObject.FindGameObjectWithTag("MainCamera").SendMessage("increaseStars", 50);
        }
    }
}
