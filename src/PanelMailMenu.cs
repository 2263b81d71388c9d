using System.Collections.Generic;
using UnityEngine;

public class PanelMailMenu : MonoBehaviour
{
	public UIGrid gridMail;

	/// <summary>
	/// One row a mail of Main.gPlayer.sMailList, newest first.
	/// </summary>
	public void SetupMenu()
	{
		Common.DestroyChildren(gridMail.transform);
		List<GameObject> rows = new List<GameObject>();
		foreach (RTPMail mail in Main.gPlayer.sMailList.Values)
		{
			GameObject row = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneMailInfo"), Vector3.zero, Quaternion.identity);
			row.GetComponent<OneMailInfo>().SetData(mail);
			rows.Add(row);
		}
		rows.Sort(new SendDateTimeCompare());
		foreach (GameObject row in rows)
		{
			row.transform.parent = gridMail.transform;
		}
		gridMail.Reposition();
	}

	public void DeleteMail(uint mailId)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public void AddMail(RTPMail mail)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}
}
