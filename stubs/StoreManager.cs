// Stand-in for the billing plug-in, a billing service. It sits on the same object as its listener
// and answers by SendMessage. It answers unpaid: a purchase fails and a restore finds nothing. Only
// a test's own call (the internal Answer methods) makes it answer paid or cancelled.
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    public static StoreManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PurchasePackage(string productId) => gameObject.SendMessage("OnPurchaseFail", "Payment declined: " + productId + " was not paid.");

    public void RestoreCompletedTransactions() => gameObject.SendMessage("OnRestorePurchaseFail", "No purchases to restore.");

    internal void AnswerPaid(string productId) => gameObject.SendMessage("OnPurchaseSuccessful", new object[] { productId, "receipt", "signature" });

    internal void AnswerCancelled() => gameObject.SendMessage("OnPurchaseCancel", "Purchase cancelled.");

    internal void AnswerRestored() => gameObject.SendMessage("OnRestorePurchaseSucceed");
}
