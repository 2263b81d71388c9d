/*
 * Keeps the mail grid in step with the player's mail. SetupMenu rebuilds every row from
 * Main.gPlayer.sMailList, AddMail adds one row, and DeleteMail drops the rows of one mail id. Each
 * of them ends with gridMail.Reposition so the grid lays out its changed children.
 */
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

	// The new-mail button opens the form.
	void NewMail()
	{
		Main.gUIManager.panelNewMailGO.SetActive(true);
	}

	public void DeleteMail(uint mailId)
	{
		foreach (OneMailInfo row in gridMail.GetComponentsInChildren<OneMailInfo>(true))
		{
			if (row.data.mailId == mailId)
			{
				// Unparenting first takes the row out of the grid at once. Destroy only takes
				// effect at the end of the frame, so without this Reposition would still place the
				// row.
				row.transform.parent = null;
				Destroy(row.gameObject);
			}
		}
		gridMail.Reposition();
	}

	/// <summary>
	/// Adds one row and puts the rows back in SendDateTimeCompare order.
	/// </summary>
	public void AddMail(RTPMail mail)
	{
		GameObject added = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneMailInfo"), Vector3.zero, Quaternion.identity);
		added.GetComponent<OneMailInfo>().SetData(mail);
		List<GameObject> rows = new List<GameObject>();
		rows.Add(added);
		foreach (Transform row in gridMail.transform)
			rows.Add(row.gameObject);
		rows.Sort(new SendDateTimeCompare());
		foreach (GameObject row in rows)
		{
			// Detaching and reattaching moves each row to the end of the grid's children, which
			// leaves them in sorted order.
			row.transform.parent = null;
			row.transform.parent = gridMail.transform;
		}
		gridMail.Reposition();
	}
}
