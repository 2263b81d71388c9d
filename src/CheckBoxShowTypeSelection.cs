using UnityEngine;

public class CheckBoxShowTypeSelection : MonoBehaviour
{
	public CardListShowTypeEnum showType;
}
