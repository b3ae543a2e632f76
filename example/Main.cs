// The engine's part: builds the store screen as its scene would, then delivers typed taps to it.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Example
{
    /// <summary>
    /// Assigns the screen's fields before any message is sent, so its Awake and Start find them
    /// set.
    /// </summary>
    public static store Open()
    {
        UM_InAppPurchaseManager.Products["A4"] = new() { CurrencyCode = "EUR", LocalizedPrice = "1,99" };
        GameObject screen = new();
        store s = screen.AddComponent<store>();
        s.priceText = new();
        s.buy = new();
        s.Pack1 = new();
        s.Pack1Purchased = new();
        // The purchased pack starts hidden, so the first print shows the buy view.
        s.Pack1Purchased.SetActive(false);
        s.restoreBtn = new();
        // Messages go in engine order: Awake, then Start, then a focus gain.
        screen.SendMessage("Awake");
        screen.SendMessage("Start");
        screen.SendMessage("OnApplicationFocus", true);
        return s;
    }

    static void Main()
    {
        store s = Open();
        Print(s);
        string tap;
        // ReadLine returns null at end of input, which ends the loop.
        while ((tap = Console.ReadLine()) != null)
        {
            // A tap reaches only a button that shows.
            if (tap == "Purchase" && s.Pack1.activeSelf)
            {
                s.Purchase();
            }
            else if (tap == "openPdf" && s.Pack1Purchased.activeSelf)
            {
                s.openPdf();
            }
            Print(s);
        }
    }

    /// <summary>
    /// Prints the price text and which view is showing.
    /// </summary>
    static void Print(store s) => Console.WriteLine("[" + s.priceText.text + "] " + (s.Pack1Purchased.activeSelf ? "downloads view" : "buy view"));
}
