/*
 * Inspector-filled list of materials, returned by material type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComBSDataDefaultMaterials : MonoBehaviour {

	public List<Material> defaultMaterialList = new List<Material>();
	/*******************************************************************************************/	
	public Material Find( DefineSystem.DEFAULT_MATERIAL_TYPE type ) {
		// List order must follow the enum values; a value beyond the list end throws
		// ArgumentOutOfRangeException.
		return defaultMaterialList[(int)type];
	}
}
