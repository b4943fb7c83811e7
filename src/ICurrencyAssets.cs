/*
 * Exposes an array of purchasable currency packs through a read-only property.
 */
using UnityEngine;

public interface ICurrencyAssets {
	PurchasableCurrencyPack [] purchasableCurrencyPack{ get; }
}
