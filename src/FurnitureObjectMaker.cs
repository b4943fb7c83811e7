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
			int tempID = PlaceDateManager.Instance.GetPlaceDateFurnitureID(j);

			if(tempID != -1)
			{
				furnitureObject[ j ].GetComponent<FurnitureObject>().SetData( tempID );
			}
			else
			{
				furnitureObject[j].SetActive( false );
			}
				
		}
    }



	public bool GetFurnitureObjectActive( int index)
	{
		return furnitureObject[ index ].activeSelf;
	}
}
