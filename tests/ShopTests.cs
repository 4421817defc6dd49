/*
 * Drives the shop through the engine's command runner and checks labels, tween directions, saved
 * profiles and the fake store's state. Each test begins with a profile string passed to Start,
 * clicks buttons by name, and waits 0.1 seconds so the store's queued reply lands before
 * asserting. Saved rereads the prefs file, so a match proves the change was written out, not just
 * held in memory.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	static IABManage Store { get { return Get<IABManage>("IAB"); } }
	/// <summary>
	/// Row names of the three gold-priced boosters; each has Btn_Add, Btn_Red, Btn_Buy and a Count
	/// label.
	/// </summary>
	static string[] Rows = { "ShopHeart", "ShopSpeed", "ShopDouble" };

	[Fact]
	public void OpeningTheShopFillsThePricesOpensShopAAndConsumesOwnedProducts()
	{
		Start("Login", "0,0,0,0,500,0,0,0,6,0");
		GoogleIAB.catalogue[Store.iabPurchase[4]] = "$2.99";
		GoogleIAB.owned.Add(Store.iabPurchase[5]);
		// Set by hand to show that opening the shop frees a stuck purchase lock.
		Store.isBuyying = true;
		Run("click Btn_Shop");
		Assert.True(Out("ShopLoading"));
		Assert.False(Out("ShopA"));
		Assert.Equal("500", Text("ShopA/Gold"));
		Run("wait 0.1");
		Assert.False(Out("ShopLoading"));
		Assert.True(Out("ShopA"));
		Assert.Equal("$2.99", Store.price_Lab[4].text);
		// An owned product with no catalogue price keeps an empty label, and the owned list is
		// then consumed.
		Assert.Equal("", Store.price_Lab[5].text);
		Assert.Empty(GoogleIAB.owned);
		Assert.False(Store.isBuyying);
		// Two escape levels while ShopA is open; ShopB raises it to three.
		Assert.Equal(2, EscapeCount);

		// With the store not ready, the loading panel still closes after the wait.
		GoogleIAB.ready = false;
		Run("click Btn_Shop");
		Assert.True(Out("ShopLoading"));
		Run("wait 0.1");
		Assert.False(Out("ShopLoading"));
	}

	[Fact]
	public void TheStoresQueryPutsEachAskedPriceOnItsLabel()
	{
		Start("Main");
		for (int i = 0; i < 12; i++) GoogleIAB.catalogue[Store.iabPurchase[i]] = "$" + i;
		Run("click Btn_Shop", "wait 0.1");
		Assert.Equal(Enumerable.Range(0, 12).Select(i => "$" + i), Store.price_Lab.Select(l => l.text));
		Assert.True(Out("ShopA"));
	}

	[Fact]
	public void BoostersForGoldCountAgainstTheShownGoldAndCommitOnBuy()
	{
		Start("Login", "0,0,0,0,1200,0,0,0,6,0");
		Run("click Btn_Shop", "wait 0.1");
		// Add, Add, Red leaves one of each pending; the shown gold falls from 1200 to 300 before
		// anything is bought.
		foreach (string row in Rows) Run("click " + row + "/Btn_Add", "click " + row + "/Btn_Add", "click " + row + "/Btn_Red");
		Assert.Equal("300", Text("ShopA/Gold"));
		Assert.Equal(new[] { "1", "1", "1" }, Rows.Select(r => Text(r + "/Count")));
		Run("click ShopHeart/Btn_Buy", "click ShopSpeed/Btn_Buy", "click ShopDouble/Btn_Buy");
		// Only Buy commits: gold 300 and one of each booster are saved, and the counts reset.
		Assert.Equal("0,0,0,0,300,1,1,1,6,0", Saved(Levels.saveName));
		Assert.Equal(new[] { "0", "0", "0" }, Rows.Select(r => Text(r + "/Count")));
		// The Add pending when ShopB opens is dropped: gold and ShopHeart/Count return to 300 and
		// 0.
		Run("click ShopHeart/Btn_Add", "click Btn_BuyGold");
		Assert.True(Out("ShopB"));
		Assert.Equal("300", Text("ShopB/Gold"));
		Assert.Equal(new[] { "300", "0" }, new[] { Text("ShopA/Gold"), Text("ShopHeart/Count") });
		Assert.Equal(3, EscapeCount);
		Run("click Btn_ShopBBack");
		Assert.False(Out("ShopB"));
		Assert.Equal(2, EscapeCount);
		Run("click Btn_Back");
		Assert.Equal(0, EscapeCount);

		Start("Main", "0,0,0,0,300,0,0,0,6,0");
		Run("click Btn_Shop", "wait 0.1", "click ShopHeart/Btn_Add", "click ShopHeart/Btn_Buy");
		Assert.Equal("0", Text("Btn_Heart/Count"));
		Run("click ShopA/Btn_Back");
		// A booster bought in Main only reaches Btn_Heart/Count once ShopA closes.
		Assert.Equal("1", Text("Btn_Heart/Count"));
	}

	[Fact]
	public void BoosterRowsStopAtTheGoldThePendingAndTheOwnedCaps()
	{
		Start("Login", "0,0,0,0,99999,0,990,0,6,0");
		Run("click Btn_Shop", "wait 0.1");
		foreach (string row in Rows) Run("click " + row + "/Btn_Red");
		Assert.Equal(new[] { "0", "0", "0", "99999" }, Rows.Select(r => Text(r + "/Count")).Append(Text("ShopA/Gold")));
		for (int i = 0; i < 100; i++) Run("click ShopHeart/Btn_Add", "click ShopSpeed/Btn_Add");
		// After 100 Add clicks each, Heart stops at 99 and Speed at 9 with this profile.
		Assert.Equal(new[] { "99", "9" }, new[] { Text("ShopHeart/Count"), Text("ShopSpeed/Count") });
		// Lowering the shown gold to 299 blocks ShopDouble's Add.
		Get<ShopManage>("ShopManage").currentGoldSum = 299;
		Run("click ShopDouble/Btn_Add");
		Assert.Equal("0", Text("ShopDouble/Count"));
	}

	[Fact]
	public void UnpaidPurchasesAskTheStoreOneAtATimeAndOnlyFreeTheLock()
	{
		Start("Login");
		string[] buttons = new[] { "Btn_Bra", "Btn_Ads" }.Concat(Enumerable.Range(0, 10).Select(i => "Btn_" + i + ".99")).Concat(new[] { "Btn_BraRestore", "Btn_ADRestore" }).ToArray();
		for (int i = 0; i < buttons.Length; i++)
		{
			Run("click " + buttons[i]);
			Assert.True(Store.isBuyying);
			// i % 12 maps the two restore buttons onto products 0 and 1.
			Assert.Equal(i % 12, Store.productIndex);
			Run("wait 0.1");
			Assert.False(Store.isBuyying);
			Assert.Contains("purchaseFailedEvent: not paid: " + Store.iabPurchase[i % 12], Said);
		}
		Assert.Equal("0,0,0,0,0,0,0,0,6,0", Saved(Levels.saveName));
	}

	[Fact]
	public void PaidPurchasesOpenTheBarsRemoveAdsOrAddGold()
	{
		GoogleIAB.pays = true;
		Start("Login");
		Run("click Btn_Bra", "click Btn_Ads");
		// A second click while the first purchase is pending is ignored: the index stays 0.
		Assert.Equal(0, Store.productIndex);
		Run("wait 0.1", "click Btn_Ads", "wait 0.1", "click Btn_9.99", "wait 0.1", "click Btn_Bra", "wait 0.1");
		Assert.Equal("0,0,0,0,18200,0,0,0,12,1", Saved(Levels.saveName));
		Assert.Equal(new[] { "18200", "18200" }, new[] { Text("ShopA/Gold"), Text("ShopB/Gold") });
		// Four purchases run but only three success events are logged.
		Assert.Equal(3, Said.Split("purchaseSucceededEvent").Length - 1);
		Assert.Empty(GoogleIAB.owned);
	}
}
