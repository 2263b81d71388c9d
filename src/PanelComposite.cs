/*
 * Drives the item-fusion screen: Start fills a list with one selectable button per fusion recipe,
 * scheduling a click on the first and recording its id, and refreshes the labels. SetupPanel shows
 * a recipe's result and lays out one material slot per ingredient. It picks slot positions from a
 * fixed coordinate table that matches the ingredient count. selectedProductID is shared state:
 * both SetupPanel overloads write it, and Composite sends it to the server.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelComposite : MonoBehaviour
{
    public UIGrid finalProductList;
    public GameObject finalProductListGO;
    public UILabel finalProductName;
    public UILabel finalProductDesc;
    public GameObject materialGroupGO;
    public UILabel stopWarHeader;
    public UILabel stopWarTime;
    public UITexture selectedItem;
    public uint selectedProductID;
    public UILabel labelStopWar;
    public UILabel labelComposite;
    /// <summary>
    /// Filled in Awake in ingredient-count order, so index n-1 holds the layout for n materials.
    /// Each row of a table is an (x, y) pair for one slot.
    /// </summary>
    public List<int[,]> materialList;
    private int[,] OneMaterialsPos = new int[1, 2]
    {
        {
            -130,
            0
        }
    };

    private int[,] TwoMaterialsPos = new int[2, 2]
    {
        {
            -130,
            0
        },
        {
            130,
            0
        }
    };

    /// <summary>
    /// Example: three materials put one slot at (0,105) on top and two at (-130,55) and (130,55)
    /// below it.
    /// </summary>
    private int[,] ThreeMaterialsPos = new int[3, 2]
    {
        {
            0,
            105
        },
        {
            -130,
            55
        },
        {
            130,
            55
        }
    };

    private int[,] FourMaterialsPos = new int[4, 2]
    {
        {
            -120,
            65
        },
        {
            120,
            65
        },
        {
            -120,
            -95
        },
        {
            120,
            -95
        }
    };

    private int[,] FiveMaterialsPos = new int[5, 2]
    {
        {
            0,
            105
        },
        {
            -120,
            15
        },
        {
            120,
            15
        },
        {
            -90,
            -127
        },
        {
            90,
            -127
        }
    };

    private int[,] SixMaterialsPos = new int[6, 2]
    {
        {
            0,
            105
        },
        {
            -120,
            45
        },
        {
            120,
            45
        },
        {
            -120,
            -85
        },
        {
            120,
            -85
        },
        {
            0,
            -140
        }
    };

    private void Awake()
    {
        materialList = new List<int[,]>();
        materialList.Add(OneMaterialsPos);
        materialList.Add(TwoMaterialsPos);
        materialList.Add(ThreeMaterialsPos);
        materialList.Add(FourMaterialsPos);
        materialList.Add(FiveMaterialsPos);
        materialList.Add(SixMaterialsPos);
    }

    private void Start()
    {
        int productIndex = 0;
        selectedProductID = 0u;
        foreach (KeyValuePair<uint, RTPItemFusionCSV> pair in Main.gGlobal.gCSVManager.m_rtpFusionData.m_itemFusionDataMap)
        {
            checkProductSelect productButton = checkProductSelect.InitMenu(finalProductListGO, new Vector3(0f, 0f, 0f));
            productButton.fusionData = pair.Value;
            if (productIndex == 0)
            {
                // The click is scheduled through Invoke rather than called directly.
                // selectedProductID is set on the next line so Composite already has a target.
                productButton.Invoke("OnClick", 0f);
                selectedProductID = productButton.fusionData.item_id;
            }
            productButton.boxSelected.radioButtonRoot = finalProductListGO.transform;
            Main.gImgManager.LoadPic(ImageManager.imagePathItem, productButton.fusionData.item_icon + ".png", productButton.itemOutlook);
            productIndex++;
        }
        finalProductList.Reposition();
        stopWarHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_COMPOSITE_PAGE_STOP_WAR_HEADER");
        labelStopWar.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_COMPOSITE_PAGE_STOP_WAR_BUTTON");
        labelComposite.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_COMPOSITE_PAGE_COMPOSITE_BUTTON");
        stopWarTime.text = Main.SecondToTimeString(Main.gPlayer.gAccount.stopWarDeltaTime);
    }

    private void Update()
    {
        // Refreshed every frame so the countdown keeps ticking.
        stopWarTime.text = Main.SecondToTimeString(Main.gPlayer.gAccount.stopWarDeltaTime);
    }

    /// <summary>
    /// The compose button: asks the server to combine the selected recipe.
    /// </summary>
    public void Composite()
    {
        Main.ShowWaitingPanel(5, string.Empty);
        Main.gPlayer.MixProduct(selectedProductID);
    }

    public void SetupPanel(RTPItemFusionCSV fusionData)
    {
        finalProductName.text = fusionData.item_Name;
        finalProductDesc.text = fusionData.item_Description;
        selectedProductID = fusionData.item_id;
        Main.gImgManager.LoadPic(ImageManager.imagePathItem, fusionData.item_icon + ".png", selectedItem);
        // Detaching right after destroying leaves materialGroupGO with no children at once, before
        // the new slots are added.
        Common.DestroyChildren(materialGroupGO.transform);
        materialGroupGO.transform.DetachChildren();
        // Layouts exist only for 1 to 6 ingredients, so item_NumofColumn must fall in that range.
        for (int i = 0; i < fusionData.item_NumofColumn; i++)
        {
            // Example: item_NumofColumn = 2 uses materialList[1]. Slot i = 1 goes to (130, 0, -1).
            clickmaterial materialSlot = clickmaterial.InitMenu(materialGroupGO, new Vector3(materialList[(int)fusionData.item_NumofColumn - 1][i, 0], materialList[(int)fusionData.item_NumofColumn - 1][i, 1], -1f));
            RTPItemCSV materialItem = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(fusionData.item_F[i]);
            // If no item data is found, the slot stays on screen without material data.
            if (materialItem != null)
            {
                materialSlot.SetMaterialData(materialItem);
            }
        }
    }

    public void SetupPanel(uint part_item_id)
    {
        // Finds the first recipe, in dictionary enumeration order, that lists part_item_id among
        // its first six ingredients. The break leaves fusionData on that recipe.
        bool found = false;
        RTPItemFusionCSV fusionData = null;
        foreach (KeyValuePair<uint, RTPItemFusionCSV> pair in Main.gGlobal.gCSVManager.m_rtpFusionData.m_itemFusionDataMap)
        {
            fusionData = pair.Value;
            // Checks all six entries whatever item_NumofColumn is, so item_F needs at least six
            // elements.
            for (int i = 0; i < 6; i++)
            {
                if (fusionData.item_F[i] == part_item_id)
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                break;
            }
        }
        if (!found)
        {
            // No recipe uses the part, so the panel is left as it was.
            return;
        }
        SetupPanel(fusionData);
    }
}
