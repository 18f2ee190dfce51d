// Plain stand-in for the app store's billing that Unity IAP would reach: there is no store here,
// so every purchase answers unpaid. Only a test's own call to SetPaidForTest makes it pay.
using System;

namespace UnityEngine.Purchasing
{
    public static class Store
    {
        static bool paid;

        public static void SetPaidForTest(bool value) => paid = value;

        public static void Purchase(string productId, Action onPaid, Action onFailed)
        {
            Debug.Log("Store: " + productId + (paid ? " paid" : " not paid"));
            (paid ? onPaid : onFailed)();
        }
    }
}
