/*
 * Checks that the localisation components switch text, font, sprite, material texture and GUI
 * texture to match the m_Language preference. It also checks that a component's processing time
 * decides whether later language changes reach it. Each case builds every component kind on fresh
 * objects, steps once, and compares each target with the English or Chinese asset.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Job14_Localization : EngineTest
{
	/// <summary>
	/// Builds an asset of any Object type that has a parameterless constructor, under the given
	/// name.
	/// </summary>
	static T Named<T>(string name) where T : Object, new() { T o = new T(); o.name = name; return o; }

	/// <summary>
	/// i picks the expected asset. No preference gives 0 (English) and Chinese gives 1. An
	/// unrecognised language gives -1, where every target keeps its prior value: the text old and
	/// null for the assets.
	/// </summary>
	[Theory]
	[InlineData(null, 0)]
	[InlineData("Chinese", 1)]
	[InlineData("Klingon", -1)]
	public void AllFollowTheLanguage(string language, int i)
	{
		if (language != null) PlayerPrefs.SetString("m_Language", language);
		Font[] fonts = { Named<Font>("en"), Named<Font>("zh") };
		Sprite[] sprites = { Named<Sprite>("en"), Named<Sprite>("zh") };
		Texture[] tex = { Named<Texture>("en"), Named<Texture>("zh") };
		Text text = TextObject("Title", "old");
		LocalizationManager lt = text.gameObject.AddComponent<LocalizationManager>();
		lt.englishText = "Play"; lt.chineseText = "玩";
		lt.englishFont = fonts[0]; lt.chineseFont = fonts[1];
		Image image = Add<Image>("Badge");
		LocalizationManager li = image.gameObject.AddComponent<LocalizationManager>();
		li.change = LocalizationManager.localize.Image;
		li.englishImage = sprites[0]; li.chineseImage = sprites[1];
		Renderer board = Add<MeshRenderer>("Board");
		MaterialLocalization ml = board.gameObject.AddComponent<MaterialLocalization>();
		ml.EnglishTexture = tex[0]; ml.ChineseTexture = tex[1];
		GUITexture logo = Add<GUITexture>("Logo");
		GuiTextureLocalization gl = logo.gameObject.AddComponent<GuiTextureLocalization>();
		gl.EnglishTexture = tex[0]; gl.ChineseTexture = tex[1];
		Engine.Step();
		Assert.Equal(i < 0 ? "old" : new[] { "Play", "玩" }[i], text.text);
		Assert.Equal(i < 0 ? null : fonts[i], text.font);
		Assert.Equal(i < 0 ? null : sprites[i], image.sprite);
		Assert.Equal(i < 0 ? null : tex[i], board.material.mainTexture);
		Assert.Equal(i < 0 ? null : tex[i], logo.texture);
	}

	[Fact]
	public void StartOnlyVersusRealtime()
	{
		// Once uses the default processing time and must keep Play after the switch to Chinese.
		// Live is Realtime and picks up the Chinese text on the next step. Under English, Live's
		// null English text leaves keep in place.
		Text once = TextObject("Once"), live = TextObject("Live", "keep");
		LocalizationManager a = once.gameObject.AddComponent<LocalizationManager>();
		a.englishText = "Play"; a.chineseText = "玩";
		LocalizationManager b = live.gameObject.AddComponent<LocalizationManager>();
		b.processAt = LocalizationManager.processingTime.Realtime;
		b.englishText = null; b.chineseText = "开始";
		Engine.Step();
		Assert.Equal("Play", once.text);
		Assert.Equal("keep", live.text);
		PlayerPrefs.SetString("m_Language", "Chinese");
		Engine.Step();
		Assert.Equal("Play", once.text);
		Assert.Equal("开始", live.text);
	}
}
