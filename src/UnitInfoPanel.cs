using UnityEngine;

public class UnitInfoPanel : MonoBehaviour
{
	public GameObject ownPanelGO;
	public UILabel nameLabel;
	public UITexture rolePic;
	public GameObject[] shadowModelGO = new GameObject[BattleScene.BATTLE_ENTITY_MAX];
	public UISprite[] shadowModel = new UISprite[BattleScene.BATTLE_ENTITY_MAX];
	public GameObject[] armsModelGO = new GameObject[BattleScene.BATTLE_ENTITY_MAX];
	public UISprite[] armsModel = new UISprite[BattleScene.BATTLE_ENTITY_MAX];
	public UISlider spBar;
	public UISlider hpBar;
	public float target_alpha;
	public GameObject battleEffect;

	// A reused panel comes back alive: BattleScene's death check runs once target_alpha is not 0.
	public void ShowAppear()
	{
		target_alpha = 1f;
	}
}
