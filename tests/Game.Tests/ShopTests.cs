/*
 * Each test logs in through MenuHarness and clicks shop buttons. After every click it compares the
 * server Player's fields with the values the harness reports for the client.
 */
using UnityEngine;
using Xunit;
using static MenuHarness;

// The shop (gacha boxes, item packs, star packs) and in-app purchase of diamond packs.
public class ShopTests
{
	public ShopTests() { Harness.Fresh(); }

	[Fact]
	public void StarPackAndBananaBoxPayOnTheServerAndTheWonItemIsShown()
	{
		// Starts at 3000 stars. The star pack lifts both sides to 4000 with diamonds at 10, and
		// the banana box brings stars back to 3000, so each moves 1000 stars.
		Player p = Login(q => q.star = 3000);
		Click((int)MenuMng.BUTTONID.STROLL_SHOP);
		Click((int)MenuDef.BUTTONID.STAR_PACK_1);
		Assert.Equal(new[] { 4000, 4000, 10, 10 }, new[] { p.star, GameInstance.mainPlayerInfo.star, p.Diamonds, Diamonds });
		Click((int)MenuDef.BUTTONID.PUR_BANANA);
		Assert.Equal(new[] { 3000, 3000 }, new[] { p.star, GameInstance.mainPlayerInfo.star });
		// The client's first stock item must be the item the server put into the player's stock.
		Assert.Equal(p.stock[0].pid, GameInstance.mainPlayerInfo.stock.Items[0].m_id);
		// The balances were checked right after the clicks, but the won-item popup has to be
		// waited for with the loop.
		Assert.True(EngineLoop.RunUntil(() => State == MenuDef.MENUSTATE.POPUP_GETGIFT, 20f));
	}

	[Fact]
	public void DiamondPackIsUnpaidByDefaultAndEachPackCreditsItsOwnAmountWhenBillingPays()
	{
		Player p = Login(q => { });
		Click((int)MenuMng.BUTTONID.STROLL_SHOP);
		Click((int)MenuDef.BUTTONID.PUR_PACK_1);
		// Billing is not yet set to succeed, so pack 1 leaves both balances at 20.
		Assert.Equal(new[] { 20, 20 }, new[] { p.Diamonds, Diamonds });
		// From here purchases complete: pack 2 adds 143 (20 to 163), and pack 5 adds 1960 (163 to
		// 2123).
		Unibiller.testPurchaseSucceeds = true;
		Click((int)MenuDef.BUTTONID.PUR_PACK_2);
		Assert.Equal(new[] { 163, 163 }, new[] { p.Diamonds, Diamonds });
		Click((int)MenuDef.BUTTONID.PUR_PACK_5);
		Assert.Equal(new[] { 2123, 2123 }, new[] { p.Diamonds, Diamonds });
	}
}
