/*
 * Reports in-app purchases to AppsFlyer as rich events. Each logging method packs the purchase
 * fields into a fresh string dictionary under af_ keys and hands it to AppsFlyer.trackRichEvent.
 * Completed purchases go out as af_purchase and started checkouts as af_initiated_checkout. The
 * class derives from MonoBehaviour directly, not from Analytics, and its Awake, StartSession and
 * Login bodies are empty, so only the two purchase methods send anything.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Assets.Code.Analytics
{
    public class AppsFlyerAnalytics : MonoBehaviour
    {
        AdvertisingIdTracking advertisingIdTracking;
        private AppsFlyerTrackerCallbacks listener;

        void Awake()
        {
        }

        void StartSession()
        {
        }

        public void Login(string playerId, bool registration)
        {
        }

        /// <summary>
        /// price is the unit price, sent as af_price; af_revenue is price times quantity, so 1.99
        /// with quantity 3 reports revenue 5.97. Amounts are written with a point, whatever the culture.
        /// </summary>
        public void LogPurchase(string transactionId, string name, string SKU, string category, decimal price, long quantity, string currencyCode)
        {
            // A new dictionary is built on every call, so events never share entries; each key is
            // added once, since Add throws on a repeated key.
            Dictionary<string, string> myRichEvent = new Dictionary<string, string>();
            myRichEvent.Add("af_content_id", name);
            myRichEvent.Add("af_content_type", category);
            myRichEvent.Add("af_quantity", quantity.ToString());
            myRichEvent.Add("af_price", price.ToString(CultureInfo.InvariantCulture));
            myRichEvent.Add("af_revenue", (price * quantity).ToString(CultureInfo.InvariantCulture));
            myRichEvent.Add("af_currency", currencyCode);
            myRichEvent.Add("af_receipt_id", transactionId);
            AppsFlyer.trackRichEvent("af_purchase", myRichEvent);
        }

        /// <summary>
        /// Unlike LogPurchase, this takes no transaction id, so the event carries no af_receipt_id
        /// and no af_revenue total.
        /// </summary>
        public void LogInitPurchase(string name, string SKU, string category, decimal price, long quantity, string currencyCode)
        {
            Dictionary<string, string> myRichEvent = new Dictionary<string, string>();
            myRichEvent.Add("af_content_id", name);
            myRichEvent.Add("af_content_type", category);
            myRichEvent.Add("af_quantity", quantity.ToString());
            myRichEvent.Add("af_price", price.ToString(CultureInfo.InvariantCulture));
            myRichEvent.Add("af_currency", currencyCode);
            // Sent under af_initiated_checkout, separate from the af_purchase event above.
            AppsFlyer.trackRichEvent("af_initiated_checkout", myRichEvent);
        }
    }
}
