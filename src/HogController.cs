/*
 * Loads three HogScene descriptions from XML in Awake, then a coroutine started in Start builds a
 * textured quad GameObject for each image, one layer per frame, and only when every layer is built
 * does it set updateDelegate to UpdateGame, so Update does nothing until loading ends. Each frame
 * UpdateGame runs a mouse-driven state machine held in inputState: a press on a layer goes to
 * OnDownLayer, which switches the shown scene by button name, and holding on a Panel layer scrolls
 * currentScene vertically. Camera zoom is clamped between orthoMin and orthoMax, and the camera
 * centre is clamped to cameraBounds, which is recomputed from the zoom. Search list, ammo and
 * pause rectangles are laid out from the edge the list is docked to.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class HogController : MonoBehaviour
{
	/// <summary>
	/// Per-frame handler run by Update; null means nothing runs.
	/// </summary>
	private delegate void UpdateDelegate();
	
	/// <summary>
	/// Mode carried between frames by UpdateInput; Pinching has no case of its own and falls to the
	/// default branch.
	/// </summary>
	private enum InputState
	{
		Normal,
		Panning,
		Pinching,
		Redocking,
		LayerDrag
	}
	
	/// <summary>
	/// Edge of the screen the search list is docked to; Invisible gives an empty rectangle and
	/// skips drawing.
	/// </summary>
	private enum SearchListAnchor
	{
		Invisible,
		Bottom,
		Left,
		Right,
		Top
	}

    /// <summary>
    /// These two constants are not read in this class.
    /// </summary>
    public const int screen_height = 640;
    public const int screen_width = 960;
    /// <summary>
    /// Most labels per list: a list docked left or right holds up to 9 and one docked top or bottom
    /// up to 6.
    /// </summary>
    private const int MAX_ITEMS_IN_LEFTRIGHT_LIST = 9;
    private const int MAX_ITEMS_IN_TOPBOTTOM_LIST = 6;
    private const int MAX_ITEMS_TO_FIND = 9;
    /// <summary>
    /// Range the camera centre may occupy, recomputed from the orthographic size by
    /// UpdateCameraBounds.
    /// </summary>
    private Rect cameraBounds = default(Rect);
    private HogScene mainScene;
    /// <summary>
    /// currentScene points at mainSceneInfo or charScene, and it is the scene OnDragLayer scrolls.
    /// </summary>
    private HogScene mainSceneInfo;
    private HogScene charScene;
    private HogScene currentScene;
    private BattleScene battleScene;
    private bool isDragging = false;
    private Vector3 lastPanPosition = default(Vector3);
    private float orthoMin;
    private float orthoMax;
    /// <summary>
    /// Base sizes, multiplied once by scaleFactor in Awake and used as pixels after that.
    /// </summary>
    private float SEARCH_ITEM_HEIGHT = 28f;
    private float SEARCH_ITEM_WIDTH = 124f;
    private float SEARCH_ITEM_PADDING = 8f;
    private float scaleFactor;
    /// <summary>
    /// Moving cursor rectangle, reset and advanced for each label while the list is drawn.
    /// </summary>
    private Rect searchItemBounds = default(Rect);
    private SearchListAnchor searchListAnchor;
    private Rect searchListBounds = default(Rect);
    private int searchListItemCount = 0;
    private Rect searchListMoveButtonBounds = default(Rect);
    private InputState inputState = InputState.Normal;
    /// <summary>
    /// Index into mainScene.layers of the layer held during LayerDrag.
    /// </summary>
    private int dragLayerIndex;
    private Rect ammoBounds = default(Rect);
    private Rect ammoTextBounds = default(Rect);
    private int ammoCollected = 0;
    private Rect pauseBounds = default(Rect);
    /// <summary>
    /// Stays null until AsyncLoadResources finishes, so Update skips the game loop while loading.
    /// </summary>
    private UpdateDelegate updateDelegate;
    private Rect scoreRect  = default(Rect);


    public int CountRemainingItems()
    {
        return 0;
    }

    protected void Awake()
    {
        this.scaleFactor = PlatformManager.GetScreenScaleFactor();
        this.SEARCH_ITEM_HEIGHT *= this.scaleFactor;
        this.SEARCH_ITEM_WIDTH *= this.scaleFactor;
        this.SEARCH_ITEM_PADDING *= this.scaleFactor;
        // Half the pixel height makes one world unit equal one screen pixel at this size.
        Camera.main.orthographicSize = Camera.main.pixelHeight / 2f;
        // Example: pixelHeight 1280 and scaleFactor 2 give an orthographic size of 640 and
        // orthoMin 320.
        this.orthoMin = Camera.main.orthographicSize / this.scaleFactor;
        print(Screen.currentResolution.width);
        // Example: pixelWidth 1920 with size 640 gives 960 / 1920 * 640 = 320, so at orthoMax the
        // view spans 960 units across.
        this.orthoMax = 960f / Camera.main.pixelWidth * Camera.main.orthographicSize;
        // The scene starts fully zoomed out.
        Camera.main.orthographicSize = this.orthoMax;
        // Bounds must be computed before the position is clamped against them.
        this.UpdateCameraBounds();
        this.UpdateCameraPosition();
        // The anchor is fixed to Left here, so only the Left branch below runs at start; the same
        // layouts are rebuilt in UpdateInputRedockSearchList.
        this.searchListAnchor = SearchListAnchor.Left;
        switch (this.searchListAnchor)
        {
            case SearchListAnchor.Invisible:
                this.searchListBounds = default(Rect);
                break;

            case SearchListAnchor.Left:
                this.searchListBounds = new Rect(0f, 0f, this.SEARCH_ITEM_WIDTH, Camera.main.pixelHeight);
                this.searchListItemCount = MAX_ITEMS_IN_LEFTRIGHT_LIST;
                break;

            case SearchListAnchor.Right:
                this.searchListBounds = new Rect(Camera.main.pixelWidth - this.SEARCH_ITEM_WIDTH, 0f, this.SEARCH_ITEM_WIDTH, Camera.main.pixelHeight);
                this.searchListItemCount = MAX_ITEMS_IN_LEFTRIGHT_LIST;
                break;

            case SearchListAnchor.Top:
                this.searchListBounds = new Rect(0f, 0f, Camera.main.pixelWidth, this.SEARCH_ITEM_HEIGHT * 3f);
                this.searchListItemCount = MAX_ITEMS_IN_TOPBOTTOM_LIST;
                break;

            case SearchListAnchor.Bottom:
                this.searchListBounds = new Rect(0f, Camera.main.pixelHeight - this.SEARCH_ITEM_HEIGHT * 3f, Camera.main.pixelWidth, this.SEARCH_ITEM_HEIGHT * 3f);
                this.searchListItemCount = MAX_ITEMS_IN_TOPBOTTOM_LIST;
                break;
        }
        this.searchItemBounds = default(Rect);
        // Near the list's bottom-right corner; UpdateInputSearchListMoveIcon moves it on each draw
        // of the search list but keeps the 32 by 32 size.
        this.searchListMoveButtonBounds = new Rect(this.searchListBounds.x + this.searchListBounds.width - 24f - 8f * this.scaleFactor, this.searchListBounds.y + this.searchListBounds.height - 28f - 4f * this.scaleFactor, 32f, 32f);
        this.ammoTextBounds = default(Rect);
        this.ammoBounds = default(Rect);
        // The ammo rectangles are placed from the move button, so this call has to come after the
        // button is set.
        this.UpdateInputAmmoInfo();
        // Same placement as the Left and Right branch of UpdatePauseButton.
        this.pauseBounds = new Rect(this.searchListBounds.x + 8f, this.searchListBounds.y + this.searchListBounds.height - 32f, 24f, 24f);
        // Each path is built from the loaded level name; the layers of mainSceneInfo are later
        // built under each Panel layer of mainScene.
        this.mainScene = (HogScene)XmlManager.LoadInstanceAsXml(Application.loadedLevelName + "/RTOCardMainMenu/Scene", typeof(HogScene));
		this.mainSceneInfo = (HogScene)XmlManager.LoadInstanceAsXml(Application.loadedLevelName + "/RTOCardMainInfo/Scene", typeof(HogScene));
		this.charScene = (HogScene)XmlManager.LoadInstanceAsXml(Application.loadedLevelName + "/CharInfo/Scene", typeof(HogScene));
        // A MonoBehaviour lives on a GameObject; the battle view waits there, inactive and unwired.
        GameObject battleGO = new GameObject("BattleScene");
        battleGO.SetActive(false);
        this.battleScene = battleGO.AddComponent<BattleScene>();
        // The info scene starts as the one that panel drags scroll.
        this.currentScene = mainSceneInfo;
    }

    /// <summary>
    /// Releases each image of mainScene by the same path InitializeSprite bound it with, then drops
    /// the arrays.
    /// </summary>
    protected void OnDisable()
    {
        // mainScene is set to null at the end, so a second call returns here.
        if (this.mainScene == null)
        {
            return;
        }
        for (int indexLayer = 0; indexLayer < this.mainScene.layers.Length; indexLayer++)
        {
            for (int indexImage = 0; indexImage < this.mainScene.layers[indexLayer].images.Length; indexImage++)
            {
                HogScene.Image image = this.mainScene.layers[indexLayer].images[indexImage];
				ResourcesManager.UnbindResource(Application.loadedLevelName + "/RTOCardMainMenu/" + Path.GetFileNameWithoutExtension(image.name));
                image.DestroyCache();
            }
            this.mainScene.layers[indexLayer].images = null;
        }
        this.mainScene.layers = null;
        this.mainScene = null;
    }

    protected void OnGUI()
    {
        if (this.updateDelegate == null)
        {
            return;
        }
    }

    /// <summary>
    /// Start runs after Awake, so the scenes read from XML exist when loading begins.
    /// </summary>
    protected void Start()
    {
        base.StartCoroutine(this.AsyncLoadResources());
    }

    protected void Update()
    {
        if (this.updateDelegate != null)
        {
            this.updateDelegate();
        }
    }

    /// <summary>
    /// ZOrder counts layers as they are built; each layer's images get z values from it in
    /// InitializeSprite. When a Panel layer is met, its whole image is hidden and every
    /// mainSceneInfo layer is built right after it, 320 units lower, with the next ZOrders.
    /// Example: mainScene layers [bg, panel, btn] and two info layers give bg 0, panel 1, info 2
    /// and 3, btn 4, and PanelZorder 2.
    /// </summary>
    private IEnumerator AsyncLoadResources()
    {
        int ZOrder = 0;
        int PanelZorder = 0;
        for (int layerIndex = 0; layerIndex < this.mainScene.layers.Length; layerIndex++)
        {
            this.InitializeSprite(ZOrder, this.mainScene.layers[layerIndex], "/RTOCardMainMenu/");
            ZOrder++;
            if (this.mainScene.layers[layerIndex].type == HogScene.LayerType.Panel)
            {
                PanelZorder = ZOrder;
                this.mainScene.HideLayerImage(this.mainScene.layers[layerIndex], HogScene.ImageType.Whole);
                for (int sublayerIndex = 0; sublayerIndex < this.mainSceneInfo.layers.Length; sublayerIndex++)
                {
                    this.InitializeSprite(ZOrder, this.mainSceneInfo.layers[sublayerIndex], "/RTOCardMainInfo/",0,-320);
                    ZOrder++;
                }
            }
        
            // One frame per mainScene layer spreads the work over several frames.
            yield return null;
        }
        
        ZOrder = 0;
        // charScene's layers begin at PanelZorder, so they share the z band of the info layers;
        // with no Panel layer they begin at 0.
        ZOrder = PanelZorder;
        for (int layerIndex = 0; layerIndex < this.charScene.layers.Length; layerIndex++)
        {
            this.InitializeSprite(ZOrder, this.charScene.layers[layerIndex], "/CharInfo/");
            this.charScene.HideLayerImage(this.charScene.layers[layerIndex], HogScene.ImageType.Whole);
            ZOrder++;
            yield return null;
        }
        // The character scene stays hidden until the "card" button shows it.
        this.charScene.HideAll();
        // A delta of -1000 raises the size by 1000, which the clamp cuts to orthoMax, fully zoomed
        // out.
        this.UpdateInputZoomScene(-1000f);
        // Only now does Update start running the game loop.
        this.updateDelegate = this.UpdateGame;
    }

    /// <summary>
    /// Bound to the F key: acts as a press on the first active Item layer not named "Ammo" and
    /// starts a drag on it; with no such layer nothing changes.
    /// </summary>
    private void CheatFindItem()
    {
        for (int indexLayer = 0; indexLayer < this.mainScene.layers.Length; indexLayer++)
        {
            if ((this.mainScene.layers[indexLayer].type == HogScene.LayerType.Item) && (this.mainScene.layers[indexLayer].layerStatus == HogScene.LayerStatus.Active) && (this.mainScene.layers[indexLayer].name != "Ammo"))
            {
                this.OnDownLayer(this.mainScene.layers[indexLayer]);
                this.dragLayerIndex = indexLayer;
                this.lastPanPosition = Input.mousePosition;
                this.inputState = InputState.LayerDrag;
                return;
            }
        }
    }

    /// <summary>
    /// Builds one GameObject per image of the layer, shifted by the given offsets. Images in a
    /// layer are spaced by a tenth: ZOrder 3 and image index 2 give z = -3 + 0.2 = -2.8, and a
    /// tenth image would reach the next layer's z.
    /// </summary>
    private void InitializeSprite(int ZOrder, HogScene.Layer currentLayer, string resPath, float offsetx = 0, float offsety = 0)
    {
        for (int indexImage = 0; indexImage < currentLayer.images.Length; indexImage++)
        {
            HogScene.Image image = currentLayer.images[indexImage];
            HogScene.Image.Cache cache = image.GetCache();
            cache.go = new GameObject(image.name);
            image.z = -ZOrder + (indexImage / 10f);
            cache.go.transform.position = new Vector3(image.x+offsetx, image.y+offsety, image.z);
			cache.texture = (Texture2D)ResourcesManager.BindResource(Application.loadedLevelName + resPath + Path.GetFileNameWithoutExtension(image.name), typeof(Texture2D));
            // A texture that fails to load is logged and its GameObject is left without a mesh.
            if (cache.texture == null)
            {
                Logger.LogMessage("Failed to load " + image.name + " for layer " + currentLayer.name);
                continue;
            }
            // Hotspot images get only a positioned GameObject and no mesh or renderer.
            if (image.type != HogScene.ImageType.Hotspot)
            {
                int width = cache.texture.width;
                int height = cache.texture.height;
                MeshFilter meshFilter = (MeshFilter) cache.go.AddComponent("MeshFilter");
                MeshRenderer renderer = (MeshRenderer)cache.go.AddComponent("MeshRenderer");
                Mesh mesh = meshFilter.mesh;
                Vector3[] vertices = new Vector3[4];
                // A quad centred on the GameObject; integer halving means an odd width such as 101
                // gives a quad 100 wide.
                vertices[0] = new Vector3(-width / 2, height / 2, 0f);
                vertices[1] = new Vector3(-width / 2, -height / 2, 0f);
                vertices[2] = new Vector3(width / 2, height / 2, 0f);
                vertices[3] = new Vector3(width / 2, -height / 2, 0f);
                // Two triangles, 0-2-1 and 1-2-3, cover the quad.
                int[] triangles = new int[] { 0, 2, 1, 1, 2, 3 };
                Vector2[] uvs = new Vector2[4];
                // Each corner samples the matching texture corner, so the image is drawn upright
                // and unscaled.
                uvs[0] = new Vector2(0f, 1f);
                uvs[1] = new Vector2(0f, 0f);
                uvs[2] = new Vector2(1f, 1f);
                uvs[3] = new Vector2(1f, 0f);
                Color[] colorArray = new Color[4];
                colorArray[0] = Color.white;
                colorArray[1] = Color.white;
                colorArray[2] = Color.white;
                colorArray[3] = Color.white;
                mesh.Clear();
                mesh.vertices = vertices;
                mesh.colors = colorArray;
                mesh.uv = uvs;
                mesh.triangles = triangles;
                mesh.normals = new Vector3[4];
                mesh.RecalculateNormals();
                Renderer quadRenderer = renderer.renderer;
                // Each image gets its own material with a transparent shader so the texture's
                // alpha shows.
                quadRenderer.material = new Material(Shader.Find("Transparent/Diffuse"));
                quadRenderer.material.SetTexture("_MainTex", cache.texture);
                quadRenderer.material.SetColor("_Color", Color.white);
                cache.renderer = quadRenderer;
                cache.mesh = mesh;
                // The layer's bounds come from these image types; when a layer has several, the
                // last one built wins, and the offsets are included.
                if ((image.type == HogScene.ImageType.Whole) || (image.type == HogScene.ImageType.Obscured) || (image.type == HogScene.ImageType.Complement))
                {
                    Vector3 position = cache.go.transform.position;
                    currentLayer.bounds = new Rect(position.x - (width / 2), position.y - (height / 2), width, height);
                }
            }
        }
    }

    /// <summary>
    /// Lists the names of active Item layers other than "Ammo", in layer order and at most
    /// searchListItemCount of them, then places and draws the ammo and pause controls.
    /// </summary>
    private void OnGuiDrawSearchList()
    {
        if (this.searchListAnchor == SearchListAnchor.Invisible)
        {
            return;
        }
        GUI.Box(this.searchListBounds, string.Empty);
        GUI.BeginScrollView(this.searchListBounds, Vector2.zero, this.searchListBounds);
        int listedCount = 0;
        this.searchItemBounds.x = this.searchListBounds.x + this.SEARCH_ITEM_PADDING;
        this.searchItemBounds.y = this.searchListBounds.y + this.SEARCH_ITEM_PADDING;
        this.searchItemBounds.width = this.SEARCH_ITEM_WIDTH;
        this.searchItemBounds.height = this.SEARCH_ITEM_HEIGHT;
        for (int indexLayer = 0; (indexLayer < this.mainScene.layers.Length) && (listedCount < this.searchListItemCount); indexLayer++)
        {
            if (((this.mainScene.layers[indexLayer].type != HogScene.LayerType.Item) || (this.mainScene.layers[indexLayer].layerStatus != HogScene.LayerStatus.Active)) || (this.mainScene.layers[indexLayer].name == "Ammo"))
            {
                continue;
            }
            GUI.Label(this.searchItemBounds, this.mainScene.layers[indexLayer].name);
            // Side lists stack labels downwards; top and bottom lists step right and wrap to a new
            // row when the next label would pass the list's width.
            switch (this.searchListAnchor)
            {
                case SearchListAnchor.Left:
                case SearchListAnchor.Right:
                    this.searchItemBounds.y += this.searchItemBounds.height;
                    break;

                case SearchListAnchor.Bottom:
                case SearchListAnchor.Top:
                    this.searchItemBounds.x += this.searchItemBounds.width;
                    // Example at scale 1 on a 960-wide list: labels start at x 8, 132, 256 and so
                    // on, and the wrap comes when x passes 836; the cap of 6 labels stops at x
                    // 752.
                    if (this.searchItemBounds.x > (this.searchListBounds.width - this.searchItemBounds.width))
                    {
                        this.searchItemBounds.x = this.searchListBounds.x + this.SEARCH_ITEM_PADDING;
                        this.searchItemBounds.y += this.searchItemBounds.height;
                    }
                    break;
            }
            listedCount++;
        }
        GUI.EndScrollView();
        this.UpdateInputSearchListMoveIcon();
        this.UpdateInputAmmoInfo();
        // The collected count is shown as "X" followed by the number.
        GUI.Label(this.ammoTextBounds, "X" + this.ammoCollected);
        this.UpdatePauseButton();
        if (GUI.Button(this.pauseBounds, "||"))
        { }
    }

    /// <summary>
    /// Half the view width minus 512, and half the height minus 384, negated, give a range
    /// symmetric about the origin. Example: aspect 1.5 and size 320 give x from -32 to 32 and y
    /// from -64 to 64.
    /// </summary>
    private void UpdateCameraBounds()
    {
        this.cameraBounds.x = ((((float) Camera.main.pixelWidth) / ((float) Camera.main.pixelHeight)) * Camera.main.orthographicSize) - 512f;
        this.cameraBounds.y = Camera.main.orthographicSize - 384f;
        this.cameraBounds.width = -this.cameraBounds.x * 2f;
        this.cameraBounds.height = -this.cameraBounds.y * 2f;
    }

    private void UpdateCameraPosition()
    {
        // Each axis is clamped to its low edge, then its high edge; z is left as it is.
        Vector3 position = Camera.main.transform.position;
        if (position.x < this.cameraBounds.x)
        {
            position.x = this.cameraBounds.x;
        }
        if (position.x > (this.cameraBounds.x + this.cameraBounds.width))
        {
            position.x = this.cameraBounds.x + this.cameraBounds.width;
        }
        if (position.y < this.cameraBounds.y)
        {
            position.y = this.cameraBounds.y;
        }
        if (position.y > (this.cameraBounds.y + this.cameraBounds.height))
        {
            position.y = this.cameraBounds.y + this.cameraBounds.height;
        }
        Camera.main.transform.position = position;
    }

    private void UpdateInput()
    {
        switch (this.inputState)
        {
            case InputState.Normal:
                // The F key is checked before any mouse press.
                if (Input.GetKeyUp(KeyCode.F))
                {
                    this.CheatFindItem();
                    return;
                }
                if (Input.GetMouseButtonDown(0))
                {
                    // The first layer in array order whose hit test passes takes the press, and
                    // the other checks are skipped.
                    Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    for (int i = 0; i < mainScene.layers.Length; i++)
                    {
                        if (this.mainScene.HitTestLayer(this.mainScene.layers[i], worldPoint))
                        {
                            this.OnDownLayer(this.mainScene.layers[i]);
                            this.dragLayerIndex = i;
                            this.lastPanPosition = Input.mousePosition;
                            this.inputState = InputState.LayerDrag;
                            return;
                        }
                    }
                    Vector2 guiPosition = Input.mousePosition;
                    // Input measures y up from the bottom and GUI rectangles measure y down from
                    // the top, so y is flipped before the search list test.
                    guiPosition.y = Camera.main.pixelHeight - guiPosition.y;
                    if (this.searchListBounds.Contains(guiPosition))
                    {
                        this.inputState = InputState.Redocking;
                    }
                    else
                    {
                        this.inputState = InputState.Panning;
                    }
                    this.lastPanPosition = Input.mousePosition;
                    return;
                }
                return;

            case InputState.Panning:
                if (!Input.GetMouseButtonUp(0))
                {
                    // Each frame passes only the movement since the last frame.
                    this.UpdateInputPanScene(Input.mousePosition - this.lastPanPosition);
                    this.lastPanPosition = Input.mousePosition;
                    return;
                }
                this.inputState = InputState.Normal;
                if (!this.isDragging)
                {
                    // On release, a press that counted as no drag removes one collected ammo.
                    this.UpdateInputUpWithoutDrag();
                }
                this.isDragging = false;
                return;

            case InputState.Redocking:
                if (!Input.GetMouseButtonUp(0))
                {
                    this.searchListBounds.x += Input.mousePosition.x - this.lastPanPosition.x;
                    // Subtracted because the list rectangle's y grows downwards while mouse y
                    // grows upwards.
                    this.searchListBounds.y -= Input.mousePosition.y - this.lastPanPosition.y;
                    this.lastPanPosition = Input.mousePosition;
                    return;
                }
                this.inputState = InputState.Normal;
                // Snaps the list to an edge chosen from the release point in mouse coordinates.
                this.UpdateInputRedockSearchList(Input.mousePosition);
                return;

            case InputState.LayerDrag:
                // The held state is checked each frame, so any frame with the button up ends the
                // drag.
                if (!Input.GetMouseButton(0))
                {
                    this.inputState = InputState.Normal;
                    return;
                }
                // dragLayerIndex always indexes mainScene.layers, as set by a press or by
                // CheatFindItem.
                this.OnDragLayer(this.mainScene.layers[this.dragLayerIndex], Input.mousePosition - this.lastPanPosition);
                this.lastPanPosition = Input.mousePosition;
                return;

            default:
                return;
        }
    }

    private void UpdateInputPanScene(Vector3 dragDelta)
    {
    }

    /// <summary>
    /// Placed left of the move button; at scaleFactor 1 the (scaleFactor - 1) terms vanish. Example
    /// at scale 2: the icon is 12 wide and 48 high, and its x lies 32 left of the count text.
    /// </summary>
    private void UpdateInputAmmoInfo()
    {
        this.ammoTextBounds.x = this.searchListMoveButtonBounds.x - (28f * this.scaleFactor);
        this.ammoTextBounds.y = this.searchListMoveButtonBounds.y - ((this.scaleFactor - 1f) * 16f);
        this.ammoTextBounds.width = 32f * this.scaleFactor;
        this.ammoTextBounds.height = this.SEARCH_ITEM_HEIGHT;
        this.ammoBounds.x = this.ammoTextBounds.x - (16f * this.scaleFactor);
        this.ammoBounds.y = (this.searchListMoveButtonBounds.y - 8f) - ((this.scaleFactor - 1f) * 16f);
        this.ammoBounds.width = 4f + (4f * this.scaleFactor);
        this.ammoBounds.height = this.ammoBounds.width * 4f;
    }

    private void UpdateInputUpWithoutDrag()
    {
        // The count never goes below zero.
        if (this.ammoCollected > 0)
        {
            this.ammoCollected--;
        }
    }

    /// <summary>
    /// Side lists get the button near their bottom-left corner and top or bottom lists near their
    /// top-right corner; with Invisible it stays where it was.
    /// </summary>
    private void UpdatePauseButton()
    {
        switch (this.searchListAnchor)
        {
            case SearchListAnchor.Left:
            case SearchListAnchor.Right:
                this.pauseBounds.x = this.searchListBounds.x + 8f;
                this.pauseBounds.y = (this.searchListBounds.y + this.searchListBounds.height) - 32f;
                break;

            case SearchListAnchor.Bottom:
            case SearchListAnchor.Top:
                this.pauseBounds.x = (this.searchListBounds.x + this.searchListBounds.width) - 32f;
                this.pauseBounds.y = this.searchListBounds.y + 8f;
                break;
        }
    }

    private void UpdateInputSearchListMoveIcon()
    {
        this.searchListMoveButtonBounds.x = (this.searchListBounds.x + this.searchListBounds.width) - 28f - (4f * this.scaleFactor);
        this.searchListMoveButtonBounds.y = (this.searchListBounds.y + this.searchListBounds.height) - 28f - (4f * this.scaleFactor);
    }

    /// <summary>
    /// The two screen diagonals split the screen into four triangles, one per edge, using mouse
    /// coordinates with y measured up. Example on 960 by 640 (aspect 1.5): a release at (100, 300)
    /// gives 100 &lt;= 450 and 100 &lt;= 340 * 1.5 = 510, so the list docks Left. A point on a
    /// diagonal takes the first branch; Invisible is never chosen here.
    /// </summary>
    private void UpdateInputRedockSearchList(Vector2 targetPosition)
    {
        float aspect = Camera.main.aspect;
        if (targetPosition.x <= (targetPosition.y * aspect))
        {
            if (targetPosition.x <= ((Camera.main.pixelHeight - targetPosition.y) * aspect))
            {
                this.searchListAnchor = SearchListAnchor.Left;
            }
            else
            {
                this.searchListAnchor = SearchListAnchor.Top;
            }
        }
        else if (targetPosition.x > ((Camera.main.pixelHeight - targetPosition.y) * aspect))
        {
            this.searchListAnchor = SearchListAnchor.Right;
        }
        else
        {
            this.searchListAnchor = SearchListAnchor.Bottom;
        }
        switch (this.searchListAnchor)
        {
            case SearchListAnchor.Left:
                this.searchListBounds = new Rect(0f, 0f, this.SEARCH_ITEM_WIDTH, Camera.main.pixelHeight);
                this.searchListItemCount = MAX_ITEMS_IN_LEFTRIGHT_LIST;
                return;

            case SearchListAnchor.Right:
                this.searchListBounds = new Rect(Camera.main.pixelWidth - this.SEARCH_ITEM_WIDTH, 0f, this.SEARCH_ITEM_WIDTH, Camera.main.pixelHeight);
                this.searchListItemCount = MAX_ITEMS_IN_LEFTRIGHT_LIST;
                return;

            case SearchListAnchor.Top:
                this.searchListBounds = new Rect(0f, 0f, Camera.main.pixelWidth, this.SEARCH_ITEM_HEIGHT * 3f);
                this.searchListItemCount = MAX_ITEMS_IN_TOPBOTTOM_LIST;
                return;

            case SearchListAnchor.Bottom:
                this.searchListBounds = new Rect(0f, Camera.main.pixelHeight - this.SEARCH_ITEM_HEIGHT * 3f, Camera.main.pixelWidth, this.SEARCH_ITEM_HEIGHT * 3f);
                this.searchListItemCount = MAX_ITEMS_IN_TOPBOTTOM_LIST;
                return;
        }
    }

    /// <summary>
    /// A positive delta lowers the orthographic size, zooming in.
    /// </summary>
    private void UpdateInputZoomScene(float zoomDelta)
    {
        float orthographicSize = Camera.main.orthographicSize - zoomDelta;
        if (orthographicSize < this.orthoMin)
        {
            orthographicSize = this.orthoMin;
        }
        if (orthographicSize > this.orthoMax)
        {
            orthographicSize = this.orthoMax;
        }
        Camera.main.orthographicSize = orthographicSize;
        // Bounds depend on the new size, so they are rebuilt before the position is clamped to
        // them.
        this.UpdateCameraBounds();
        this.UpdateCameraPosition();
    }

    /// <summary>
    /// Only Button layers react, by name: "card" shows the character scene and makes it current,
    /// "home" returns to the info scene, and "pvp" hides all three scenes and enters the battle
    /// view without changing currentScene. Other names do nothing.
    /// </summary>
    private void OnDownLayer(HogScene.Layer hogLayer)
    {
        switch (hogLayer.type)
        {
            case HogScene.LayerType.Button:
                if(hogLayer.name=="card"){
                charScene.ShowAll();
                currentScene= charScene;
                mainSceneInfo.HideAll();
                }
                else if(hogLayer.name=="home" ){
                charScene.HideAll();

                mainSceneInfo.ShowAll();
                currentScene = mainSceneInfo;
                }
                else if(hogLayer.name=="pvp"){
                    mainScene.HideAll();
                    mainSceneInfo.HideAll();
                    battleScene.EnterScene();
                    charScene.HideAll();
                }
                break;           
        }
    }

    /// <summary>
    /// Only the vertical part of the mouse movement is used, in screen pixels; it moves
    /// currentScene, not the mainScene layer being held.
    /// </summary>
    private void OnDragLayer(HogScene.Layer hogLayer, Vector2 dragDelta)
    {
        switch (hogLayer.type)
        {
            case HogScene.LayerType.Panel:
                this.currentScene.MoveLayer(0,dragDelta.y);
                break;
        }
    }

    private void OnEnterLayer(HogScene.Layer hogLayer)
    {}

    private void OnExitLayer(HogScene.Layer hogLayer)
    {}

    private void OnOverLayer(HogScene.Layer hogLayer)
    {}

    private void OnUpLayer(HogScene.Layer hogLayer)
    {}

    private void OnUpdateLayer(HogScene.Layer hogLayer)
    {}

    /// <summary>
    /// Every Item layer or layer named "Ammo" becomes an active Item again, showing its obscured
    /// image in place of the whole one when it has one. Image objects return to their stored
    /// positions, which match what InitializeSprite set because mainScene was built with zero
    /// offsets. The scene is then zoomed fully out and input restarts in Normal.
    /// </summary>
    private void ResetGame()
    {
        for (int indexLayer = 0; indexLayer < this.mainScene.layers.Length; indexLayer++)
        {
            if ((this.mainScene.layers[indexLayer].type == HogScene.LayerType.Item) || (this.mainScene.layers[indexLayer].name == "Ammo"))
            {
                this.mainScene.layers[indexLayer].layerStatus = HogScene.LayerStatus.Active;
                this.mainScene.layers[indexLayer].type = HogScene.LayerType.Item;
                if (this.mainScene.LayerHasImageType(this.mainScene.layers[indexLayer], HogScene.ImageType.Obscured))
                {
                    this.mainScene.HideLayerImage(this.mainScene.layers[indexLayer], HogScene.ImageType.Whole);
                    this.mainScene.ShowLayerImage(this.mainScene.layers[indexLayer], HogScene.ImageType.Obscured);
                }
                else
                {
                    this.mainScene.ShowLayerImage(this.mainScene.layers[indexLayer], HogScene.ImageType.Whole);
                }
                for (int indexImage = 0; indexImage < this.mainScene.layers[indexLayer].images.Length; indexImage++)
                {
                    HogScene.Image image = this.mainScene.layers[indexLayer].images[indexImage];
                    HogScene.Image.Cache cache = image.GetCache();
                    cache.go.transform.position = new Vector3(image.x, image.y, image.z);
                    cache.go.transform.localScale = Vector3.one;
                }
            }
        }
        this.ammoCollected = 0;
        this.UpdateInputZoomScene(-1000f);
        this.inputState = InputState.Normal;
        this.updateDelegate = this.UpdateGame;
    }

    private void UpdateBackpack()
    {}

    private void UpdateGame()
    {
        // OnDisable clears mainScene while updateDelegate may still be set, so this guard stops
        // the loop reading it.
        if (this.mainScene == null)
        {
            return;
        }
        this.UpdateInput();
        for (int i = 0; i < this.mainScene.layers.Length; i++)
        {
            this.OnUpdateLayer(this.mainScene.layers[i]);
        }
    }

    /// <summary>
    /// Clearing the handler stops the game loop until something sets it again.
    /// </summary>
    private void UpdateGameOver()
    {
        this.updateDelegate = null;
    }


}
