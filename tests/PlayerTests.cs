/*
 * Puts our player in a fresh room with another client's player at a chosen distance, then drives
 * movement, the shop, each weapon, bombs, damage and respawn through host commands. Results are
 * read from the player's fields, the HUD text in GUI.last and the objects the shots and bombs
 * leave behind.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Game {
	Player me;

	// Joins a new room, closes the guns window, and places another client's player that far ahead.
	void Join(float distance) {
		Run("click Create Server", "click Start Half Life", "frames 2", "key B", "frames 40");
		me = Object.FindObjectsOfType(typeof(Player)).Cast<Player>().Single();
		Vector3 p = me.transform.position;
		// Invariant formatting keeps a dot as the decimal mark, so each coordinate stays one
		// space-separated word.
		Run(string.Format(CultureInfo.InvariantCulture, "other-player Barney {0} 0.6 {1}", p.x, p.z + distance), "frames 1");
	}

	string Hud(int line) { return GUI.last[GUI.last.Count - 6 + line].text; }

	/// <summary>
	/// B opens the shop, and the second B closes it after the clicks.
	/// </summary>
	void Buy(int money, params string[] guns) {
		me.score = money;
		Run("key B", "frames 1");
		foreach (string gun in guns) Run("click " + gun);
		Run("key B", "frames 1");
	}

	static int Count(string name) { return Engine.objects.Count(g => g.name == name); }

	[Fact]
	public void HudShowsHealthMoneyAmmoAndTabListsPlayers() {
		Join(2);
		Assert.Equal(new[] { "100", "0", "--" }, new[] { Hud(1), Hud(4), Hud(5) });
		Buy(100, "gun2");
		Run("key 2");
		Assert.Equal("7|14", Hud(5));
		Run("hold Tab", "frames 1");
		string[] texts = GUI.last.Select(c => c.text).ToArray();
		Assert.Contains(PhotonNetwork.playerName, texts);
		Assert.Contains("Barney", texts);
	}

	[Fact]
	public void ShopSellsGunsAtTheirPricesAndNothingWithoutMoney() {
		Join(2);
		// At 99, one short of the pistol's 100, nothing is bought and the knife stays the only gun
		// under the camera.
		Buy(99, "gun2");
		Assert.Equal(99, me.score);
		Run("key 2", "frames 1");
		Assert.Equal("Gun1(Clone)", Camera.main.transform.Cast<Transform>().Single().name);
		// The guns cost 100 + 500 + 1000 = 1600, so 1750 leaves exactly 150 for bullets. The
		// reserve reaches 28, twice the 14 seen after buying the pistol alone.
		Buy(1750, "gun2", "gun3", "gun4", "bullets");
		Assert.Equal(0, me.score);
		Assert.Equal(28, me.gun2_bul2);
		Run("key B", "frames 1");
		Assert.All(GUI.last.Where(c => c.text.StartsWith("Gun(") && c.text != "Gun(1) - 0.0$"), c => Assert.Equal(Color.green, c.color));
		Run("key B", "frames 1", "key 4", "frames 1");
		Assert.Equal("Gun4(Clone)", Camera.main.transform.Cast<Transform>().Single().name);
	}

	[Fact]
	public void KnifeStrikesWithin03() {
		Join(0.53f);
		Run("hold Fire1", "frames 22");
		Assert.InRange(me.score, 2, 18);
		Assert.Equal(100, me.health);
	}

	[Fact]
	public void PistolShootsEarnsAndReloads() {
		Join(3);
		Buy(100, "gun2");
		// Three shots are fired by the 42 frames after the hit check: 7 - 3 = 4 in the magazine. R
		// then refills it from the reserve, 14 - 3 = 11, and a held trigger fires again only after
		// the wait the later frames measure.
		Run("key 2", "frames 82", "hold Fire1", "frames 1");
		Assert.InRange(me.score, 1, 9);
		Assert.Equal(1, Count("hit_red(Clone)"));
		Assert.True(GameObject.Find("gun2_flash").renderer.enabled);
		Run("frames 10");
		Assert.Equal(0, Count("hit_red(Clone)"));
		Assert.False(GameObject.Find("gun2_flash").renderer.enabled);
		Run("frames 42");
		Assert.Equal("4|14", Hud(5));
		Run("release Fire1", "key R", "frames 1");
		Assert.Equal("7|11", Hud(5));
		Run("hold Fire1", "frames 170");
		Assert.Equal("7|11", Hud(5));
		Run("frames 30");
		Assert.Equal("6|11", Hud(5));
	}

	[Fact]
	public void AnEmptyMagazineReloadsWhatTheShortReserveHolds() {
		Join(3);
		Buy(100, "gun2");
		me.gun2_bul2 = 2;
		// With 2 in reserve, the reload after the magazine empties can load only those 2, leaving
		// 2|0.
		Run("key 2", "frames 82", "hold Fire1", "frames 147");
		Assert.Equal("2|0", Hud(5));
	}

	[Fact]
	public void RifleZoomsAndEarnsMore() {
		Join(3);
		Buy(1000, "gun4");
		Run("key 4", "frames 52", "hold Fire1", "frames 1");
		Assert.InRange(me.score, 10, 99);
		Run("release Fire1", "hold mouse1", "frames 30");
		Assert.InRange(Camera.main.fieldOfView, 40, 55);
	}

	[Fact]
	public void AMissMakesAPlainHitWithASound() {
		Join(3);
		// Looking down before the shot makes it miss the other player, leaving a plain hit1 rather
		// than hit_red and earning nothing.
		Run("hold Mouse Y -1", "frames 14", "release Mouse Y");
		Buy(100, "gun2");
		Run("key 2", "frames 82", "hold Fire1", "frames 1");
		GameObject hit = GameObject.Find("hit1(Clone)");
		Vector3 at = hit.transform.position;
		Run("frames 2");
		Assert.True(hit.audio.isPlaying);
		Assert.NotEqual(at, hit.transform.position);
		Assert.Equal(0, me.score);
	}

	// Looks with that mouse axis for 14 frames, buys gun 3 and throws one bomb.
	void ThrowBomb(string axis, int value) {
		Join(3);
		Run("hold " + axis + " " + value, "frames 14", "release " + axis);
		Buy(500, "gun3");
		// Fire is held for a single frame so exactly one bomb is thrown.
		Run("key 3", "frames 52", "hold Fire1", "frames 1", "release Fire1", "frames 2");
		Assert.Equal(1, Count("bomb(Clone)"));
	}

	[Fact]
	public void ABombExplodesOnContactAndHurtsWithinHalf() {
		// Aimed down, the bomb meets something and explodes; the health bands check damage soon
		// after and once the explosion is gone.
		ThrowBomb("Mouse Y", -1);
		Run("frames 5");
		Assert.Equal(1, Count("xbomb"));
		Assert.InRange(me.health, 90, 99);
		Run("frames 100");
		Assert.Equal(0, Count("xbomb"));
		Assert.InRange(me.health, 45, 55);
	}

	[Fact]
	public void ABombThatMeetsNothingExplodesAfter2s() {
		// Turned sideways the bomb meets nothing: it is unparented in flight and explodes only
		// later.
		ThrowBomb("Mouse X", 1);
		Run("frames 18");
		Assert.Null(GameObject.Find("bomb(Clone)").transform.parent);
		Run("frames 85");
		Assert.Equal(1, Count("xbomb"));
	}

	[Fact]
	public void WalksJumpsClimbsAndTurns() {
		Join(3);
		Vector3 start = me.transform.position;
		Run("hold Vertical", "frames 10");
		Assert.True(me.transform.position.z > start.z + 0.5f);
		Assert.True(me.audio.isPlaying);
		Run("release Vertical", "key Space", "frames 5");
		Assert.True(me.transform.position.y > start.y + 0.1f);
		Run("frames 30");
		Assert.Equal(start.y, me.transform.position.y, 2);
		// The player is set beside a box so that the jump can end on top of it, above 1.2.
		me.transform.position = new Vector3(-3, 0.6f, -2.5f);
		Run("key Space", "frames 8");
		Assert.True(me.transform.position.y > 1.2f);
		Run("hold Mouse X 1", "frames 10");
		Assert.Equal(50.1f, me.transform.eulerAngles.y, 1);
		Assert.Equal(PhotonNetwork.playerName + "-100", me.text3.text);
	}

	[Fact]
	public void ARedHitCostsHealthAndDeathRespawns() {
		Join(0.5f);
		Run("hold Fire1", "frames 1");
		Assert.InRange(me.health, 91, 98);
		me.health = 1;
		Run("frames 22");
		Assert.Equal(100, me.health);
		Assert.Equal(1, me.die);
		Assert.Equal(1, Count("die(Clone)"));
		// After death, health is back to 100 and the player stands on one of the spawn points
		// tagged point.
		Assert.Contains(GameObject.FindGameObjectsWithTag("point"), p => Vector3.Distance(p.transform.position, me.transform.position) < 0.1f);
	}
}
