/*
 * Maps the promo host to a local folder through WWW_HOSTS, starts the promo or freecash scene and
 * checks where the server's answer leads.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PromoTests : PlayerTest {
	static void Serve(string folder) {
		Environment.SetEnvironmentVariable("WWW_HOSTS", "bribevia.example=" + folder);
	}

	/// <summary>
	/// Builds a fresh temporary folder whose moregames/menu_adv.php holds the given flag text.
	/// </summary>
	static string Answering(string flag) {
		string folder = Path.Combine(Path.GetTempPath(), "promo-" + Guid.NewGuid());
		Directory.CreateDirectory(Path.Combine(folder, "apps", "moregames"));
		File.WriteAllText(Path.Combine(folder, "apps", "moregames", "menu_adv.php"), flag);
		return folder;
	}

	[Fact]
	public void FlagOneShowsTheImageWhoseTapOpensMoreGamesAndCloseGoesOnlyToMenu() {
		Serve(Promo);
		Player.Start("promo");
		Run("wait 0.1");
		GameObject image = Find("New Game Object");
		// The promo image covers the whole 1280 by 720 screen rectangle.
		Assert.Equal(new Rect(0, 0, 1280, 720), image.guiTexture.GetScreenRect());
		Assert.NotEmpty(((Texture2D)image.guiTexture.texture).bytes);
		Assert.True(GUI.drawn.ContainsKey("Close"));
		Run("click 400 300");
		Assert.Contains("http://bribevia.example/apps/moregames/index.php", Application.opened);
		Assert.Equal("promo", Scene);
		Run("click Close");
		Assert.Equal("menu", Scene);
		Assert.Single(Application.opened);
	}

	[Theory]
	[InlineData("0")]
	[InlineData("soon")]
	[InlineData(null)]
	public void AnyOtherAnswerOrAFailureGoesToMenu(string flag) {
		// A null flag leaves WWW_HOSTS cleared, so the request fails; the other two flags are
		// served but still lead to the menu.
		if (flag != null) Serve(Answering(flag));
		Player.Start("promo");
		Run("wait 0.1");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void FreeCashDownloadLinkCarriesTheServersGameId() {
		NewRun();
		Serve(Promo);
		Player.Start("freecash");
		Run("wait 0.1");
		Run("click icon3");
		Assert.Contains("market://details?id=com.example.moretrucks", Application.opened);
	}
}
