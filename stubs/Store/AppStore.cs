// Stand-in for the app store's billing. It answers unpaid: the full version is not
// owned and a request to buy it fails. Only a test's own call can set it paid.
using UnityEngine;

public static class AppStore
{
    internal static bool owned;

    public static bool IsOwned(string productId) { return owned; }

    public static void Buy(string productId, System.Action<bool> onPurchased)
    {
        Debug.Log("Store: purchase of " + productId + " failed");
        onPurchased(false);
    }
}
