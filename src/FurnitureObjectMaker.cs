/*
 * At start, walks the preplaced furnitureObject slots and fills each with the furniture ID that
 * PlaceDateManager stores for that slot index, or hides the slot when that ID is -1.
 */
using UnityEngine;

public class FurnitureObjectMaker : MonoBehaviour {

    public GameObject furnitureObj;
    public Vector3[]  furnitureObjectPos;

    public GameObject[] furnitureObject;
    public int furnitureObjectNum = 1;
    
    void Start()
    {
		for (  int j = 0; j < furnitureObject.Length ; j++)
		{
			int furnitureID = PlaceDateManager.Instance.GetPlaceDateFurnitureID(j);

			if(furnitureID != -1)
			{
				furnitureObject[ j ].GetComponent<FurnitureObject>().SetData( furnitureID );
			}
			else
			{
				furnitureObject[j].SetActive( false );
			}
				
		}
    }



	/// <summary>
	/// Reports whether the slot at index is active; after Start this is false for slots whose
	/// stored ID was -1.
	/// </summary>
	public bool GetFurnitureObjectActive( int index)
	{
		return furnitureObject[ index ].activeSelf;
	}
}
