using UnityEngine;

/// <summary>
/// A floating damage (negative) or heal (positive) number that goes away after a second.
/// </summary>
public class hurtNumScript2 : MonoBehaviour
{
	public UILabel labelNum;

	public static hurtNumScript2 InitMenu(GameObject parent, Vector3 localPos)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/hurtNumScript2"));
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPos;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<hurtNumScript2>();
	}

	public void SetHurtNum(int hurtNum)
	{
		labelNum.text = hurtNum > 0 ? "+" + hurtNum : hurtNum.ToString();
		Destroy(gameObject, 1f);
	}
}
