using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using IndieYP;

/// <summary>
/// Runs a store screen for the single product "A4": it connects the purchase client, shows the
/// price, switches Pack1 to Pack1Purchased once "A4" is owned, and saves the PDF through an Android
/// Java class.
/// </summary>
public class store : MonoBehaviour


{
    public TextMeshProUGUI priceText;
    public Button buy;

    public GameObject Pack1;
    public GameObject Pack1Purchased;

    public GameObject restoreBtn;

    string streamingPdf = string.Empty;

    // Use this for initialization
    void Awake()
    {

        // Handlers are attached before Connect is called, so a connection result raised right away
        // is still received.
        UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
        UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
        UM_InAppPurchaseManager.Client.OnRestoreFinished += OnRestore;

        if (!UM_InAppPurchaseManager.Client.IsConnected)
        {
            UM_InAppPurchaseManager.Client.Connect();
        }
    }

    void OnRestore(UM_BaseResult result)
    {
        // A successful restore checks ownership again, so a restored "A4" switches the pack
        // objects straight away.
        if (result.IsSucceeded)
        {
            MNPopup p = new MNPopup(Application.productName, "Restore Successful! Explore the Elements!");

            p.AddAction("Ok", delegate {

            });
            p.Show();
            ShowDownloads();
        }
        else
        {
            MNPopup p = new MNPopup(Application.productName, "Unable to Restore!");

            p.AddAction("Ok", delegate {
            });
            p.Show();
        }
    }

    void ShowDownloads()
    {
        // This only switches one way: if "A4" is not owned, Pack1 and Pack1Purchased keep whatever
        // state they already have.
        if (UM_InAppPurchaseManager.Client.IsProductPurchased("A4"))
        {
            Pack1.SetActive(false);
            Pack1Purchased.SetActive(true);
        }
    }

    void Start()
    {
        streamingPdf = IndieYP.PDFReader.AppDataPath + "/print.pdf";
        restoreBtn.SetActive(false);
        // Any exception from the ownership check is swallowed so Start can finish.
        // OnConnectFinished runs ShowDownloads again after the client connects.
        try
        {
            ShowDownloads();
        }
        catch (Exception)
        {
        }
    }

    public void openPdf()
    {
        // The preloader covers the blocking Java call, and the finally block hides it even when
        // the call throws. If the call throws, the exception still propagates and the popups below
        // are skipped.
        MNP.ShowPreloader(Application.productName, "Saving Periodic Table ARVR A4 chart to Downloads");
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass fileShareClass = new AndroidJavaClass("com.taldeza.files.share.fileshare");
        string message;
        try
        {
            message = fileShareClass.CallStatic<string>("sharea4", activity);
        }
        finally
        {
            MNP.HidePreloader();
        }
        // Success is judged only by whether the returned string contains "saved!". Any other reply
        // shows the failure popup.
        if (message.Contains("saved!"))
        {
            MNPopup p = new MNPopup(Application.productName, "PeriodicTableA4.pdf is saved in downloads folder!");

            p.AddAction("Ok", delegate {
            });
            p.AddAction("Show Downloads", delegate {
                // The lambda captures fileShareClass and activity, so the button can reuse them
                // after openPdf has returned.
                fileShareClass.CallStatic("OpenDownloads", activity);
            });

            p.Show();

        }
        else {
            MNPopup p = new MNPopup(Application.productName, "Failed to Save!");

            p.AddAction("Ok", delegate {                
            });
            
            p.Show();
        }

    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            // The app is forced back to landscape each time it regains focus, for example after
            // leaving the app to view Downloads.
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }

    }

    private void OnConnectFinished(UM_BillingConnectionResult result)
    {
        // The handler removes itself, so it runs once per connection attempt. purchaseA4 adds it
        // again before retrying.
        UM_InAppPurchaseManager.Client.OnServiceConnected -= OnConnectFinished;
        if (result.isSuccess)
        {
            // The currency code and the localized price are joined with a space, so "USD" and
            // "1.99" become "USD 1.99".
            priceText.text = UM_InAppPurchaseManager.GetProductById("A4").CurrencyCode + " " + UM_InAppPurchaseManager.GetProductById("A4").LocalizedPrice;

            ShowDownloads();
        }
    }

    public void Purchase()
    {
        MNPopup p = new MNPopup(Application.productName, "Would you like to purchase the Periodic Table ARVR A4 Size Chart PDF and print it yourself?");

        p.AddAction("Yes", delegate {
            purchaseA4();
        });
        p.AddAction("No", delegate {
        });

        p.Show();
        
    }

    void purchaseA4()
    {
        if (UM_InAppPurchaseManager.Client.IsConnected)
        {
            // The purchase result is not returned here. It arrives later through
            // OnPurchaseFlowFinishedAction.
            UM_InAppPurchaseManager.Client.Purchase("A4");
        }
        else
        {

            MNPopup p = new MNPopup(Application.productName, "Unable to connect to the store, Please try again later.");

            p.AddAction("Ok", delegate {

                // The handler is re-subscribed because OnConnectFinished unsubscribed itself after
                // the earlier attempt.
                UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
                UM_InAppPurchaseManager.Client.Connect();
            });
            p.Show();

        }
    }

    private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {


        if (result.isSuccess)
        {
            // ShowDownloads runs before the popup, so the purchased state is already visible when
            // the popup appears.
            ShowDownloads();

            MNPopup p = new MNPopup(Application.productName, "Purchase Successful! Explore the Elements!");

            p.AddAction("Ok", delegate {
                
            });
            p.Show();
        }
        else
        {
            MNPopup p = new MNPopup(Application.productName, "Purchase failed!");

            p.AddAction("Ok", delegate {

            });
            p.Show();
        }

    }

}
