using System;
using UnityEngine.Purchasing;

namespace SolvoVik.Utilities.IAP
{
    /// <summary>
    /// IAP listener interface
    /// </summary>
    public interface IUnityIAPListener
    {
        /// <summary>
        /// Should we validate purchases through the IAP manager
        /// This is not markes as optional because whatever implements the
        /// listener interface had ought to think about this
        /// </summary>
        bool enableValidation { get; }
        
        /// <summary>
        /// Callback for successful store initialization
        /// </summary>
        void OnInitialized(Product[] products);

        /// <summary>
        /// Callback for cases when store initialization failed
        /// </summary>
        void OnInitializeFailed(InitializationFailureReason error);

        /// <summary>
        /// Callback for successful purchase
        /// </summary>
        void OnPurchaseSuccess(Product product);

        /// <summary>
        /// Callback for purchase failure
        /// </summary>
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);

        /// <summary>
        /// Callback triggered when restoring purchases complete
        /// spuccess argument value represents sucess of the restoration process
        /// itself, not wheter actually some data will be restored
        /// </summary>
        void OnRestorePurchases(bool success);

        /// <summary>
        /// Defines how to proceed with analyzing purcahse call result:
        ///     * the first return value means whether purcahse was successful
        ///     * the second return value means whether the receipt is invalid and
        ///         we should retry the restore purchases  procedure
        ///
        /// Every inheritor is allowed to decide on their own how to validate,
        /// what rules to follow validation process
        /// I.e. sometimes you may want null receopts to be considered invalid
        /// and only retry via restore during next three months, while some other
        /// title should do that without any restrictions
        /// </summary>
        void ValidatePurchase(Product product, Action<bool, bool> callback);
    }
}
