/*
 * Exercises the shop: buying and selecting bullets, cannon skills and items, choosing cannons,
 * cannon and game upgrades with their limits, and removing ads. Each test sets coins and other
 * PlayerPrefs inside World.Fresh, runs a frame, then calls the buy methods. It checks the stored
 * values, the labels and whether the not-enough screen is shown. A purchase the player cannot
 * afford, or one already at its limit, must leave coins unchanged.
 */
using TapjoyUnity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	static ShopItemScript Bullet(BuyBulletScript bbs, int number, string price, bool free = false)
	{
		// The price is the text of a Text child under the price box, which is where itemPrice
		// reads it from.
		ShopItemScript item = World.Add<ShopItemScript>();
		item.itemNumber = number;
		item.bbs = bbs;
		item.free = free;
		item.priceBox = World.Child<Image>(item).gameObject;
		World.Child<Text>(item.priceBox.GetComponent<Image>()).text = price;
		item.selectImage = World.Child<Image>(item).gameObject;
		return item;
	}

	static bool Bought(Component c)
	{
		return !c.gameObject.activeSelf;
	}

	[Fact]
	public void Bullets()
	{
		BuyBulletScript bbs = null;
		ShopItemScript basic = null, green = null, pink = null;
		World.Fresh(() =>
		{
			// A budget of 150 pays for one 100-coin bullet but not two.
			PlayerPrefs.SetInt("coins", 150);
			bbs = World.Add<BuyBulletScript>();
			bbs.coinsText = World.Add<Text>();
			basic = Bullet(bbs, 0, "0", true);
			green = Bullet(bbs, 1, "100");
			pink = Bullet(bbs, 2, "100");
			bbs.usedBullet = basic;
		});
		Host.Frame();
		Assert.Equal(100, green.itemPrice());
		// Buying green costs 100, leaving 50. It becomes the used bullet, its price box hides and
		// the selection moves off basic.
		bbs.Buy(green);
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.Equal("50", bbs.coinsText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("used"));
		Assert.False(green.priceBox.activeSelf);
		Assert.True(green.selectImage.activeSelf);
		Assert.False(basic.selectImage.activeSelf);

		// Pink is refused at 50 coins. Selecting the free basic bullet and then the already-owned
		// green bullet costs nothing, and green stays in use.
		bbs.Buy(pink);
		Assert.True(World.Shown(World.ads.notEnoughGemsScreen));
		Assert.Equal(1, PlayerPrefs.GetInt("used"));
		bbs.Buy(basic);
		bbs.Buy(green);
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("used"));

		BulletChosement chosen = null;
		World.Fresh(() =>
		{
			// BulletChosement applies the used bullet's sprite and colour, then removes itself,
			// without needing a frame.
			PlayerPrefs.SetInt("used", 1);
			chosen = World.Add<SpriteRenderer>().gameObject.AddComponent<BulletChosement>();
			chosen.allImages = new[] { new Sprite("yellow"), new Sprite("green"), new Sprite("pink") };
		});
		Assert.Equal("green", chosen.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(Color.green, chosen.GetComponent<SpriteRenderer>().color);
		Assert.True(chosen == null);
	}

	[Fact]
	public void ResetPurchases()
	{
		ShopItemScript green = null;
		World.Fresh(() =>
		{
			PlayerPrefs.SetInt("1", 1);
			PlayerPrefs.SetInt("used", 1);
			BuyBulletScript bbs = World.Add<BuyBulletScript>();
			// With ResetPurchases set, start-up clears the stored purchase under the item number
			// and the used bullet, and shows the price box again.
			bbs.ResetPurchases = true;
			green = Bullet(bbs, 1, "100");
			bbs.usedBullet = green;
		});
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("1", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("used", -1));
		Assert.True(green.priceBox.activeSelf);
	}

	static InfoScript Info()
	{
		InfoScript info = World.Add<InfoScript>();
		info.InfoTextParent = World.Child<Image>(info, false).gameObject;
		info.selectedCannon = World.Child<RawImage>(info.InfoTextParent.GetComponent<Image>());
		info.selectedInfoText = World.Child<Text>(info.InfoTextParent.GetComponent<Image>());
		return info;
	}

	static CannonSkillScript Skill(InfoScript info, string skill, string item)
	{
		CannonSkillScript s = World.Add<RawImage>().gameObject.AddComponent<CannonSkillScript>();
		s.price = 100;
		s.skillName = skill;
		s.itemname = item;
		s.infoScript = info;
		s.InfoText = World.Add<Text>();
		s.InfoText.text = "About " + skill + item;
		s.priceBox = World.Child<Image>(s).gameObject;
		// Only item entries get an amount label. Skills pass an empty item name and get none.
		s.itemAmountText = item == "" ? null : World.Add<Text>();
		return s;
	}

	[Fact]
	public void CannonSkillsAndItems()
	{
		CannonSkillScript bouncy = null, bombs = null;
		InfoScript info = null;
		World.Fresh(() =>
		{
			// 350 coins covers three purchases at 100 each.
			PlayerPrefs.SetInt("coins", 350);
			info = Info();
			bouncy = Skill(info, "bouncyProjectile", "");
			bombs = Skill(info, "", "bombs");
		});
		Host.Frame();
		Assert.Equal("2", bombs.itemAmountText.text);
		// The second BuyMe on an owned skill costs nothing, so the coins drop only to 250.
		bouncy.BuyMe();
		bouncy.BuyMe();
		Assert.Equal("buyed", PlayerPrefs.GetString("bouncyProjectile"));
		Assert.False(bouncy.priceBox.activeSelf);
		Assert.Equal(250, PlayerPrefs.GetInt("coins"));
		// Bombs go from 2 to 3 to 4. The third buy finds 50 coins, below the price, so it adds
		// nothing and shows the not-enough screen.
		bombs.BuyItem();
		Assert.Equal(3, PlayerPrefs.GetInt("bombs"));
		Assert.Equal("3", bombs.itemAmountText.text);
		bombs.BuyItem();
		Assert.Equal(4, PlayerPrefs.GetInt("bombs"));
		bombs.BuyItem();
		Assert.Equal(4, PlayerPrefs.GetInt("bombs"));
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.True(World.Shown(World.ads.notEnoughGemsScreen));
		// Showing info copies this entry's InfoText into the shared panel.
		bombs.ShowInfoScreen();
		Assert.True(info.InfoTextParent.activeSelf);
		Assert.Equal("About bombs", info.selectedInfoText.text);
	}

	static CannonButtonScript Cannon(InfoScript info, string name, int level)
	{
		CannonButtonScript c = World.Add<RawImage>().gameObject.AddComponent<CannonButtonScript>();
		c.cannonName = name;
		c.neededLevel = level;
		c.infoScript = info;
		c.text = World.Add<Text>();
		c.InfoText = World.Add<Text>();
		c.cannonImage = new Texture();
		return c;
	}

	[Fact]
	public void CannonChoice()
	{
		CannonButtonScript first = null, second = null, locked = null;
		InfoScript info = null;
		World.Fresh(() =>
		{
			// At level 3, Cannon1 starts as the one in use, Cannon2 is selectable and Cannon3
			// still needs level 5.
			PlayerPrefs.SetInt("level", 3);
			info = Info();
			info.selectedInfoText.text = "LOCKED";
			first = Cannon(info, "Cannon1", 1);
			second = Cannon(info, "Cannon2", 2);
			locked = Cannon(info, "Cannon3", 5);
			first.allCannons = second.allCannons = locked.allCannons = new[] { first, second, locked };
		});
		Host.Frame();
		Assert.Equal("USED", first.text.text);
		Assert.Equal("SELECT", second.text.text);
		Assert.Equal("Reach Level 5", locked.text.text);
		// The locked cannon's InfoText takes the panel's existing text, "LOCKED".
		Assert.Equal("LOCKED", locked.InfoText.text);
		Assert.Same(second.cannonImage, second.GetComponent<RawImage>().texture);

		// Selecting Cannon2 stores it as used and relabels all three buttons. Selecting the locked
		// cannon only opens the info panel.
		second.ShowInfoScreen();
		Assert.Equal("Cannon2", PlayerPrefs.GetString("usedcannon"));
		Assert.Equal("SELECT", first.text.text);
		Assert.Equal("USED", second.text.text);
		locked.ShowInfoScreen();
		Assert.Equal("Cannon2", PlayerPrefs.GetString("usedcannon"));
		Assert.True(info.InfoTextParent.activeSelf);
		Assert.Equal("Reach Level 5", locked.text.text);
	}

	static ShowInfoScreenScript Notice(InfoScript info)
	{
		ShowInfoScreenScript s = World.Add<RawImage>().gameObject.AddComponent<ShowInfoScreenScript>();
		s.infoScript = info;
		return s;
	}

	[Fact]
	public void CannonUpgrades()
	{
		BuyUpgradeScript shop = null;
		InfoScript info = null;
		World.Fresh(() =>
		{
			// The shoot force starts at 1400 and the wait time at 0.4 s, close to their limits.
			PlayerPrefs.SetInt("coins", 1000);
			PlayerPrefs.SetInt("shootForce", 1400);
			PlayerPrefs.SetFloat("shootWaitTime", 0.4f);
			info = Info();
			shop = World.Add<BuyUpgradeScript>();
			shop.shootspeedText = World.Add<Text>();
			shop.loadtimeText = World.Add<Text>();
			shop.shootSpeedBorderText = World.Add<Text>();
			shop.shootSpeedBorderText.text = "MAX REACHED";
			shop.loadTimeBorderText = World.Add<Text>();
			shop.loadTimeBorderText.text = "MIN REACHED";
			shop.shootSpeed = Notice(info);
			shop.loadTime = Notice(info);
			shop.shootspeedPrice = 100;
			shop.loadtimePrice = 50;
		});
		Host.Frame();
		Assert.Equal("SHOOT SPEED: 1400", shop.shootspeedText.text);
		Assert.Equal("LOAD TIME: 0.4s", shop.loadtimeText.text);
		// Shoot speed rises by 100 to 1500, then stops at 1550 and reads MAX. A buy at the limit
		// shows the border text and costs nothing, so 1000 − 200 = 800.
		shop.BuyShootSpeed();
		Assert.Equal("SHOOT SPEED: 1500", shop.shootspeedText.text);
		shop.BuyShootSpeed();
		Assert.Equal("SHOOT SPEED: MAX", shop.shootspeedText.text);
		Assert.Equal(1550, PlayerPrefs.GetInt("shootForce"));
		shop.BuyShootSpeed();
		Assert.Equal("MAX REACHED", info.selectedInfoText.text);
		Assert.Equal(800, PlayerPrefs.GetInt("coins"));

		// Load time falls by 0.1 per buy to 0.2, then reads MIN. The limit buy is free, so 800 −
		// 100 = 700.
		shop.BuyLoadTimeDecrease();
		Assert.Equal("LOAD TIME: 0.3s", shop.loadtimeText.text);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("shootWaitTime"));
		shop.BuyLoadTimeDecrease();
		Assert.Equal("LOAD TIME: MIN", shop.loadtimeText.text);
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("shootWaitTime"));
		shop.BuyLoadTimeDecrease();
		Assert.Equal("MIN REACHED", info.selectedInfoText.text);
		Assert.Equal(700, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void Upgrades_WithTooFewCoins_ShowTheNotEnoughScreen()
	{
		BuyUpgradeScript cannon = null;
		GameUpgradeScript game = null;
		World.Fresh(() =>
		{
			// With 10 coins and every price at 100, all four upgrades are refused.
			PlayerPrefs.SetInt("coins", 10);
			cannon = World.Add<BuyUpgradeScript>();
			cannon.shootspeedText = cannon.loadtimeText = World.Add<Text>();
			cannon.shootspeedPrice = cannon.loadtimePrice = 100;
			game = World.Add<GameUpgradeScript>();
			game.brainspeedText = game.levelText = World.Add<Text>();
			game.brainspeedPrice = game.levelPrice = 100;
		});
		Host.Frame();
		cannon.BuyShootSpeed();
		cannon.BuyLoadTimeDecrease();
		game.BuyBrainSpeed();
		game.BuyLevel();
		Assert.True(World.Shown(World.ads.notEnoughGemsScreen));
		Assert.Equal(10, PlayerPrefs.GetInt("coins"));
		// After the refused purchases, shoot force reads 500, the wait time is unset, brain force
		// is 0 and the level is 1.
		Assert.Equal(500, PlayerPrefs.GetInt("shootForce"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("shootWaitTime", 0.5f));
		Assert.Equal(0, PlayerPrefs.GetInt("brainForce"));
		Assert.Equal(1, PlayerPrefs.GetInt("level", 1));
	}

	[Fact]
	public void GameUpgrades()
	{
		GameUpgradeScript shop = null;
		InfoScript info = null;
		World.Fresh(() =>
		{
			PlayerPrefs.SetInt("coins", 1000);
			info = Info();
			shop = World.Add<GameUpgradeScript>();
			shop.brainspeedText = World.Add<Text>();
			shop.levelText = World.Add<Text>();
			shop.brainSpeedBorderReached = World.Add<Text>();
			shop.brainSpeedBorderReached.text = "SLOWEST";
			shop.infoScript = Notice(info);
			shop.brainspeedPrice = 100;
			shop.levelPrice = 200;
		});
		Host.Frame();
		// At level 1 the brain speed reads 31. Buying a level for 200 makes it 32.
		Assert.Equal("YOUR LEVEL: 1", shop.levelText.text);
		Assert.Equal("BRAIN SPEED: 31", shop.brainspeedText.text);
		shop.BuyLevel();
		Assert.Equal("YOUR LEVEL: 2", shop.levelText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal("BRAIN SPEED: 32", shop.brainspeedText.text);
		// One brain-speed buy stores −2 and reads MIN. The next buy shows SLOWEST and is free, so
		// 1000 − 200 − 100 = 700.
		shop.BuyBrainSpeed();
		Assert.Equal("BRAIN SPEED: MIN", shop.brainspeedText.text);
		Assert.Equal(-2, PlayerPrefs.GetInt("brainForce"));
		shop.BuyBrainSpeed();
		Assert.Equal("SLOWEST", info.selectedInfoText.text);
		Assert.Equal(700, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void RemoveAds()
	{
		RemoveAds button = null;
		World.Fresh(() =>
		{
			PlayerPrefs.SetInt("coins", 400);
			button = World.Add<RemoveAds>();
			button.rs = World.Add<Image>().gameObject;
			button.rs.SetActive(false);
		});
		Host.Frames(2);
		// Clearing the placement first shows that EndOfLevel picks LevelEnd while ads are on.
		TapjoyAdsScript.p = null;
		AdsScript.EndOfLevel();
		TJPlacement levelEnd = TapjoyAdsScript.p;
		Assert.Equal("LevelEnd", levelEnd.name);
		// A 500-coin removal is refused at 400 coins. At 300 it succeeds: 100 coins are left,
		// "ads" becomes 0, the confirmation shows and the button removes itself.
		button.RemoveAllAds(500);
		Assert.True(World.Shown(World.ads.notEnoughGemsScreen));
		button.RemoveAllAds(300);
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("ads", 1));
		Assert.True(button.rs.activeSelf);
		Assert.True(button == null);
		TapjoyAdsScript.p = null;
		// With ads off, EndOfLevel picks no placement.
		AdsScript.EndOfLevel();
		Assert.Null(TapjoyAdsScript.p);

		// With revertPurchase set, start-up turns ads back on.
		World.Fresh(() => World.Add<RemoveAds>().revertPurchase = true);
		PlayerPrefs.SetInt("ads", 0);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("ads"));
	}

	[Fact]
	public void ShopAd()
	{
		// Opening the shop picks the shop ad placement without showing the out-of-ads screen.
		World.Fresh(() => World.Add<JustAtTheShop>());
		Host.Frames(3);
		Assert.Same(TapjoyAdsScript.shopad, TapjoyAdsScript.p);
		Assert.False(World.Shown(World.ads.outOfAdsScreen));
	}
}
