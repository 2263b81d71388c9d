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

	public void ShowAppear()
	{
		// TODO: Composite, challenges and the battle replay
	}
}
