// Stand-in for 2D Toolkit's tk2dUIItem: a button. The host calls Click for a tap; while the item is
// enabled and shown, the tap sends its method to its target with the item itself as the argument.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public GameObject target;
    public string method;

    /// <summary>False where the item ignores the tap.</summary>
    public bool Click()
    {
        if (!enabled || !gameObject.activeInHierarchy) return false;
        target.SendMessage(method, this);
        return true;
    }
}
