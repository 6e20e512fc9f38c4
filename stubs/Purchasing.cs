// Stand-in for the billing service (UnityEngine.Purchasing): its store answers every purchase as
// not paid.
namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }

    public class Product { }
    public class PurchaseEventArgs { }

    public interface IExtensionProvider { }
    public interface IPurchasingModule { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        /// <summary>
        /// The product is not recorded, so any id can be bought.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type) => this;
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // OnInitialized runs at once, inside Initialize, with a null extension provider; Unity
            // answers later and passes a provider.
            listener.OnInitialized(new UnpaidStore(listener), null);
        }

        class UnpaidStore : IStoreController
        {
            readonly IStoreListener listener;
            public UnpaidStore(IStoreListener listener) { this.listener = listener; }
            public void InitiatePurchase(string productId)
            {
                System.Console.WriteLine("Store: " + productId + " not paid");
                listener.OnPurchaseFailed(new Product(), PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
