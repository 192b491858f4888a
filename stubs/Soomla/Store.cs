// Stand-in for the Soomla store plug-in, a billing service that is not rebuilt: only the members
// the game calls. The market here never takes a payment: BuyItem asks it and it answers unpaid, so
// no purchase completes unless a test raises StoreEvents.OnMarketPurchase itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla { }

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class VirtualCategory { }

    public class VirtualCurrency { }

    public class VirtualCurrencyPack { }

    public class PurchaseWithMarket
    {
        public string ProductId;
        public double Price;

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }

    public class PurchasableVirtualItem
    {
        public string Name, Description, ItemId;
        public PurchaseWithMarket PurchaseType;

        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    /// <summary>A good that stays owned once bought.</summary>
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public static class StoreEvents
    {
        public static Action OnSoomlaStoreInitialized;
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
    }

    public static class SoomlaStore
    {
        internal static IStoreAssets Assets;

        public static bool Initialized;

        /// <summary>Keeps the catalogue and raises OnSoomlaStoreInitialized.</summary>
        public static void Initialize(IStoreAssets storeAssets)
        {
            Assets = storeAssets;
            Initialized = true;
            if (StoreEvents.OnSoomlaStoreInitialized != null) StoreEvents.OnSoomlaStoreInitialized();
        }
    }

    public static class StoreInventory
    {
        /// <summary>Asks the market for the item; the market answers unpaid and nothing is raised.</summary>
        public static void BuyItem(string itemId)
        {
            VirtualGood good = SoomlaStore.Assets.GetGoods().FirstOrDefault(g => g.ItemId == itemId);
            if (good == null) throw new ArgumentException("No store item with id " + itemId);
            Console.WriteLine("market: " + good.PurchaseType.ProductId + " for " + good.PurchaseType.Price + ": not paid");
        }
    }
}
