/*
 * Empty base class with a constructor that takes no arguments.
 */
using UnityEngine;
public class PanelBase {

	public PanelBase () {        
	}
}
