/*
 * Reapplies this transform's sibling position every frame for the three STATIC modes. The object
 * stays first, last or at siblingIndex even when other code reorders its siblings.
 */
using UnityEngine;

public class SetHierarchySibling : MonoBehaviour
{
    public enum Control_Mode
    {
        NONE,
        STATIC_FIRST,
        STATIC_LAST,
        STATIC_INDEX,
        FIRST,
        LAST,
        INDEX,
    };
    public Control_Mode controlMode;
    /// <summary>
    /// Used only by STATIC_INDEX, as a zero-based position among the parent's children.
    /// </summary>
    public int siblingIndex;

    void Update()
    {
        switch(controlMode)
        {
            case Control_Mode.STATIC_FIRST:
                transform.SetAsFirstSibling();
                break;
            case Control_Mode.STATIC_LAST:
                transform.SetAsLastSibling();
                break;
            case Control_Mode.STATIC_INDEX:
                transform.SetSiblingIndex(siblingIndex);
                break;
            // NONE, FIRST, LAST and INDEX fall through to here and leave the order unchanged.
            default:
                break;
        }
    }
}
