// Stand-in for the billing plugin and its store service: answers unpaid unless a test sets Pays.
using System;
using System.Collections.Generic;

public class UM_BaseResult
{
    public bool IsSucceeded;
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_PurchaseResult
{
    public bool isSuccess;
}

public class UM_InAppProduct
{
    public string CurrencyCode, LocalizedPrice;
}

public class UM_InAppPurchaseClient
{
    public Action<UM_PurchaseResult> OnPurchaseFinished;
    public Action<UM_BillingConnectionResult> OnServiceConnected;
    public Action<UM_BaseResult> OnRestoreFinished;
    public bool IsConnected, Pays;
    readonly HashSet<string> owned = new();

    /// <summary>
    /// Connect reports success at once, without reaching any store service, unlike a real billing
    /// connection.
    /// </summary>
    public void Connect()
    {
        IsConnected = true;
        OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
    }

    public void Purchase(string id)
    {
        if (Pays)
        {
            owned.Add(id);
        }
        OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = Pays });
    }

    public bool IsProductPurchased(string id) => owned.Contains(id);
}

public static class UM_InAppPurchaseManager
{
    public static UM_InAppPurchaseClient Client = new();
    public static Dictionary<string, UM_InAppProduct> Products = new();
    public static UM_InAppProduct GetProductById(string id) => Products[id];
}
