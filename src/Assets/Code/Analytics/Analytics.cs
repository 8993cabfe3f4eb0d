/*
 * Defines a MonoBehaviour whose virtual analytics hooks all have empty bodies. The hooks cover
 * sessions, login, screens, events, exceptions, timing, social actions, transactions, purchases
 * and dispose. Calling them on this class itself records nothing, and a subclass overrides only
 * the ones it needs.
 */
using UnityEngine;

namespace Assets.Code.Analytics
{
    /// <summary>
    /// Base analytics class
    /// </summary>
    public class Analytics : MonoBehaviour
    {
        public virtual void StartSession()
        {
        }

        public virtual void StopSession()
        {
        }

        public virtual void Login(string playerId, bool registration)
        {
            
        }

        public virtual void LogScreen(string title)
        {
        }

        public virtual void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
        {
        }

        public virtual void LogException(string exceptionDescription, bool isFatal)
        {
        }

        public virtual void LogTiming(string timingCategory, long timingInterval, string timingName, string timingLabel)
        {
        }

        public virtual void LogSocial(string socialNetwork, string socialAction, string socialTarget)
        {
        }

        /// <summary>
        /// Revenue, tax and shipping are doubles here, while the two purchase methods below take a
        /// decimal price and a long quantity.
        /// </summary>
        public virtual void LogTransaction(string transactionId, string affiliation, double revenue, double tax, double shipping, string currencyCode)
        {
        }

        public virtual void LogPurchase(string transactionId, string name, string SKU, string category, decimal price, long quantity, string currencyCode)
        {
        }

        /// <summary>
        /// Has the same parameters as LogPurchase, so an override tells a started checkout from a
        /// completed purchase only by which method was called.
        /// </summary>
        public virtual void LogInitPurchase(string transactionId, string name, string SKU, string category, decimal price, long quantity, string currencyCode)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
