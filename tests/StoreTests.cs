using System;
using System.IO;
using com.taldeza.files.share;
using UnityEngine;
using Xunit;
using static UM_InAppPurchaseManager;

// One class: the tests share the console and the billing stand-in.
public class StoreTests
{
    public StoreTests() => Client = new();

    // Answers the popups with input; returns what was printed.
    static string Tap(string input, Action tap)
    {
        // Each popup's Show reads one line, in order; with an empty input ReadLine returns null,
        // which fails int.TryParse and dismisses the popup.
        Console.SetIn(new StringReader(input));
        StringWriter output = new();
        Console.SetOut(output);
        tap();
        return output.ToString();
    }

    [Fact]
    public void OpenShowsPriceAndBuyView()
    {
        store s = Example.Open();
        Assert.Equal("EUR 1,99", s.priceText.text);
        Assert.True(s.Pack1.activeSelf);
        Assert.False(s.Pack1Purchased.activeSelf || s.restoreBtn.activeSelf);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
    }

    [Fact]
    public void Buying()
    {
        store s = Example.Open();
        Assert.DoesNotContain("failed", Tap("2\n", s.Purchase));
        Assert.Contains("Purchase failed!", Tap("1\n1\n", s.Purchase));
        Client.Pays = true;
        Assert.Contains("Purchase Successful!", Tap("1\n1\n", s.Purchase));
        Assert.False(s.Pack1.activeSelf);
        Assert.True(s.Pack1Purchased.activeSelf);
    }

    [Fact]
    public void BuyingWhileNotConnected()
    {
        store s = Example.Open();
        Client.IsConnected = false;
        s.priceText.text = "";
        Assert.Contains("Unable to connect", Tap("1\n1\n", s.Purchase));
        Assert.Equal("EUR 1,99", s.priceText.text);
    }

    [Fact]
    public void Restore()
    {
        store s = Example.Open();
        Assert.Contains("Unable to Restore!", Tap("", () => Client.OnRestoreFinished(new())));
        // Bought elsewhere: the screen hears of it only through the restore.
        Client.OnPurchaseFinished = null;
        // The callback is cleared first, so this adds A4 to the owned set without printing any
        // purchase message; only IsProductPurchased can reveal it.
        Client.Pays = true;
        Client.Purchase("A4");
        Assert.Contains("Restore Successful!", Tap("", () => Client.OnRestoreFinished(new() { IsSucceeded = true })));
        Assert.True(s.Pack1Purchased.activeSelf);
    }

    [Fact]
    public void SavingTheChart()
    {
        store s = Example.Open();
        Client.Pays = true;
        Tap("1\n1\n", s.Purchase);
        string folder = Directory.CreateTempSubdirectory().FullName;
        // sharea4 reads the static Downloads field at call time, so pointing it at a fresh temp
        // folder keeps the copy out of the user's real Downloads folder.
        fileshare.Downloads = folder + "/Downloads";
        string output = Tap("2\n", s.openPdf);
        Assert.Contains("saved in downloads folder!", output);
        Assert.Contains(folder + "/Downloads/PeriodicTableA4.pdf", output);
        Assert.True(File.Exists(folder + "/Downloads/PeriodicTableA4.pdf"));
        // The empty file named file makes folder/file/Downloads impossible to create, so
        // Directory.CreateDirectory throws and sharea4 returns the exception message instead of
        // the saved text.
        File.WriteAllText(folder + "/file", "");
        fileshare.Downloads = folder + "/file/Downloads";
        Assert.Contains("Failed to Save!", Tap("1\n", s.openPdf));
    }
}
