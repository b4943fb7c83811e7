/*
 * Shows a furniture ID's default sprite on this object's SpriteRenderer and draws mat-sized pieces
 * behind others by lowering their sorting order.
 */
using UnityEngine;

public class FurnitureObject : MonoBehaviour {


    public void SetData(int ID)
    {
        var sprite = this.gameObject.GetComponent<SpriteRenderer>();
        sprite.sprite = FurnituresDateManager.Instance.GetDefaultSprite(ID);

        // MAT_M gets -1 and MAT_L gets -2, so a large mat draws beneath a medium mat; other sizes
        // keep their existing sorting order.
        if(FurnituresDateManager.Instance.GetFurnitureSize(ID) == FurnitureSize.FURNITURE_SIZE.MAT_M)
        {
            sprite.sortingOrder = -1;
        }
		
		if(FurnituresDateManager.Instance.GetFurnitureSize(ID) == FurnitureSize.FURNITURE_SIZE.MAT_L)
        {
            sprite.sortingOrder = -2;
        }
    }
}
