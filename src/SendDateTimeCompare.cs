/*
 * Orders mail GameObjects newest first by their OneMailInfo send time when used for sorting; an
 * object lacking OneMailInfo compares as equal to anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SendDateTimeCompare : IComparer<GameObject>
{
	public int Compare(GameObject a, GameObject b)
    {
        OneMailInfo mailInfoA = a.GetComponent<OneMailInfo>();
        OneMailInfo mailInfoB = b.GetComponent<OneMailInfo>();
        if (( mailInfoA == null ) || ( mailInfoB == null ))
        {
            return 0;
        }
        else
        {
            //根据发布时间 Mail 的先后来
             if ( mailInfoA.data.send_datetime > mailInfoB.data.send_datetime )
            {
                // A later send time returns -1, placing a before b.
                return -1;
            }
            if (mailInfoA.data.send_datetime < mailInfoB.data.send_datetime)
            {
                return 1;
            }

            return 0;
        }
    }
}
