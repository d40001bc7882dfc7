/*
 * Sale popup. Cancel closes it. OK closes it, tags the cart type "UIActivity" and opens the coin
 * store. Showing the popup and clicking OK each log a GameAnalytics design event.
 */
using UnityEngine;

public class UIActivity : UIWindow {
    public override void OnCreate()
    {
        base.OnCreate();
        this.AddChildComponentMouseClick("CancelBtn", () => { LoginState.Instance.ClosePopUpWindow(); });

        AddChildComponentMouseClick("OKBtn", delegate()
            {
                LoginState.Instance.ClosePopUpWindow();
                PaymentManager.GetInstance().CartType = "UIActivity";
                LoginState.Instance.PopUpStoreUI(UIStore.StoreTab.COIN);
                GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("ShowSaleActivityClick");
            });
    }

    public override void OnShow()
    {
        base.OnShow();
        GameAnalyticsSDK.Wrapper.GA_Wrapper.AddDesignEvent("ShowSaleActivity");
    }
}
