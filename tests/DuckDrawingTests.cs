/*
 * Draws a saved, dressed duck and an NPC duck on DuckMaster rigs and checks the sprites, colours
 * and visibility of their parts.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Job 6: a saved duck and an NPC duck drawn on the DuckMaster rig.</summary>
public class DuckDrawingTests : GameTest
{
	static SpriteRenderer Part(GameObject duck, string path) => duck.transform.Find("DuckAll/" + path).GetComponent<SpriteRenderer>();

	[Fact]
	public void Saved_duck_is_drawn_from_its_slot_and_npc_from_random_parts()
	{
		SaveDuck("Izzy", dressed: true);
		// German formatting uses a comma as decimal separator, so the body colour must still read
		// 0.5 and 0.25 from the saved "0.5,0.25,1,1" under that culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");

		GameObject saved = null, npc = null;
		Engine.Build(() => { saved = Duck("0"); npc = Duck("9999"); });
		saved.GetComponent<DuckSpriteManagement>().spriteRefresh("0", 0, 0);
		npc.GetComponent<DuckSpriteManagement>().spriteRefresh("9999", 0, 0);
		Engine.Frames(2);

		Assert.Equal(new Color(0.5f, 0.25f, 1, 255), Part(saved, "body").color);
		Assert.Equal("duck_hat2", Part(saved, "body/hat").sprite.texture.name);
		Assert.False(Part(saved, "body/hair").gameObject.activeSelf);
		Assert.Equal("duck_eye2_front", Part(saved, "body/eyeFront").sprite.texture.name);
		Assert.Equal("duck_costume1", Part(saved, "body/costume").sprite.texture.name);
		// Hiding and then showing the costume must leave it active again.
		saved.GetComponent<DuckSpriteAnimationControl>().CostumeVisible(false);
		saved.GetComponent<DuckSpriteAnimationControl>().CostumeVisible(true);
		Assert.True(Part(saved, "body/costume").gameObject.activeSelf);
		Assert.Equal("stand", saved.GetComponent<Animator>().state);

		// Slot "9999" draws random parts, so only their presence is checked.
		Assert.NotNull(Part(npc, "body/eyeFront").sprite);
		Assert.NotNull(Part(npc, "body/textureBody").sprite);
	}
}
