/*
 * Loads the example's other scenes through the builders registered in the constructor and drives
 * them with simulated mouse presses and clicks, with no server. The hidden-object tests check the
 * layered background, the quads built for each board texture, the button row that swaps boards,
 * dragging, and cleanup when the menu is destroyed. The inventory test moves an item between an
 * equipment slot and the bag and equips a random item. Every test starts and ends with an engine
 * reset.
 */
using System;
using UnityEngine;
using Xunit;

// The example's other scenes, loaded through the builders it registers: the hidden-object menu over its layered
// background, and NGUI's inventory.
public class ExampleScenesTests : IDisposable
{
	public ExampleScenesTests()
	{
		Engine.Reset();
		Engine.Log = null;
		// Registering after the reset gives LoadLevel the scene builders to use.
		Scenes.Register();
	}

	public void Dispose()
	{
		Engine.Reset();
	}

	// A press and release at a screen point (960x640: world = screen - (480, 320)).
	static void Tap(float x, float y)
	{
		// Pressed for one frame and released the next; for example, (260, 50) becomes the world
		// point (-220, -270), in the bottom button row.
		Engine.SetMouse(new Vector3(x, y, 0f), true);
		Engine.Frame();
		Engine.SetMouse(new Vector3(x, y, 0f), false);
		Engine.Frame();
	}

	static GameObject StartHogMenu()
	{
		Application.LoadLevel(Scenes.HIDDEN_OBJECT_MENU);
		// Ten frames give the scene time to build its menu before it is looked up.
		Engine.Run(10);
		return GameObject.Find("HogMenu");
	}

	[Fact]
	public void HiddenObjectMenuDrawsOverItsBackgroundAndItsButtonsSwitchTheBoards()
	{
		GameObject menu = StartHogMenu();
		Assert.Null(Engine.LastException);
		Assert.StartsWith("file://", ResourcesManager.urlPath);
		// The GUI textures draw back to front: sky, then castle, then title.
		Assert.Equal(new[] { "sky", "castle", "title" }, Engine.GuiTextures.ConvertAll(t => t.name));
		// An orthographic size of 320 is half the 640-pixel screen height, so one world unit is
		// one pixel.
		Assert.Equal(320f, Camera.main.orthographicSize);
		GameObject board = GameObject.Find("info_board.png");
		// The board sits at z -2, in front of the background.
		Assert.Equal(new Vector3(0f, 0f, -2f), board.transform.position);
		Material material = board.GetComponent<MeshRenderer>().material;
		Assert.Equal("Transparent/Diffuse", material.shader.name);
		Assert.NotNull(material.mainTexture);
		// Six indices make two triangles, a single quad.
		Assert.Equal(6, board.GetComponent<MeshFilter>().mesh.triangles.Length);
		Assert.Null(GameObject.Find("char_board.png"));

		// The "card" button swaps the info board for the character board.
		Tap(260f, 50f);		// "card"
		Assert.NotNull(GameObject.Find("char_board.png"));
		Assert.Null(GameObject.Find("info_board.png"));
		Tap(120f, 50f);		// "home"
		Assert.Null(GameObject.Find("char_board.png"));
		Assert.Same(board, GameObject.Find("info_board.png"));

		// Dragging the panel scrolls the current (info) board vertically.
		Engine.SetMouse(new Vector3(480f, 300f, 0f), true);
		// Dragging from (480, 300) to (500, 340) moves the board up by 40; the 20 across is
		// ignored.
		Engine.Frame();
		Engine.SetMouse(new Vector3(500f, 340f, 0f), true);
		Engine.Frame();
		Engine.SetMouse(new Vector3(500f, 340f, 0f), false);
		Engine.Frame();
		Assert.Equal(new Vector3(0f, 40f, -2f), board.transform.position);

		GameObject background = GameObject.Find("menu_bg.png");
		// The pvp button hides the background and removes the boards.
		Tap(400f, 50f);		// "pvp"
		Assert.False(background.activeSelf);
		Assert.Null(GameObject.Find("info_board.png"));
		// The card button is hidden now, so the same press changes nothing.
		Tap(260f, 50f);		// hidden buttons take no press
		Assert.Null(GameObject.Find("char_board.png"));
		Assert.Null(Engine.LastException);

		// Leaving unbinds the main menu's textures and drops their objects.
		GameObject.DestroyImmediate(menu);
		Engine.Frame();
		// Uses == rather than Assert.Null: the held reference is never null, so only the object's
		// own equality can report it destroyed.
		Assert.True(background == null);
	}

	[Fact]
	public void ATextureThatFailedToLoadGetsNoQuad()
	{
		string path = Scenes.HIDDEN_OBJECT_MENU + "/RTOCardMainMenu/menu_bg";
		// Binds the background texture before the menu loads and destroys it, so the menu finds it
		// already gone.
		Texture2D gone = (Texture2D)ResourcesManager.BindResource(path, typeof(Texture2D));
		Texture2D.DestroyImmediate(gone);

		GameObject menu = StartHogMenu();
		Assert.Null(Engine.LastException);
		// The failed texture gets no renderer while the other boards still do.
		Assert.Null(GameObject.Find("menu_bg.png").GetComponent<MeshRenderer>());
		Assert.NotNull(GameObject.Find("info_board.png").GetComponent<MeshRenderer>());

		GameObject.DestroyImmediate(menu);
		// Unbinds the destroyed texture so later loads do not get it.
		ResourcesManager.UnbindResource(path);
	}

	static void Click(string name)
	{
		// Only one frame passes after a click.
		GameObject.Find(name).SendMessage("OnClick");
		Engine.Frame();
	}

	static string Label(string slot)
	{
		return GameObject.Find(slot).GetComponent<UIItemSlot>().label.text;
	}

	[Fact]
	public void InventoryEquipsItsItemsAndItsSlotsMoveOneToTheBagAndBack()
	{
		// InvDatabase.list is static; it is emptied so nothing from an earlier test is in it when
		// the scene loads.
		InvDatabase.list.Clear();
		Application.LoadLevel(Scenes.INVENTORY);
		Engine.Run(2);
		GameObject hero = GameObject.Find("Equipment");
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		// The equipment object is expected to have no EquipItems component.
		Assert.Null(hero.GetComponent<EquipItems>());
		InvGameItem weapon = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal(1, weapon.id);
		// The slot label reads quality, then "Weapon, level", then the item level.
		string shown = weapon.quality + " Weapon, level " + weapon.itemLevel;
		Assert.Equal(shown, Label("WeaponSlot"));
		Assert.Equal("", Label("ShieldSlot"));

		// Clicking a filled slot picks its item up and clicking an empty bag slot puts it down
		// there.
		Click("WeaponSlot");
		Click("BagSlot2");
		Assert.Equal("", Label("WeaponSlot"));
		Assert.Equal(shown, Label("BagSlot2"));
		// The same two clicks in reverse return the item to the weapon slot.
		Click("BagSlot2");
		Click("WeaponSlot");
		Assert.Equal(shown, Label("WeaponSlot"));
		Assert.Equal("", Label("BagSlot2"));

		// The random item goes to its own slot, replacing what was there.
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head };
		// Records what each of the four slots held before the random item.
		InvGameItem[] before = Array.ConvertAll(slots, s => equipment.GetItem(s));
		Click("RandomItem");
		// Exactly one of the four slots holds a different item afterwards.
		Assert.Single(slots, s => equipment.GetItem(s) != before[Array.IndexOf(slots, s)]);
		Assert.Null(Engine.LastException);
	}
}
