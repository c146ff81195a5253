// Stand-in for the InfiniteScroll samples' Item: a list entry that shows its index in its Text.
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
    public void UpdateItem(int p_count)
    {
        Text label = GetComponentInChildren<Text>();
        if (label != null)
        {
            label.text = p_count.ToString();
        }
    }
}
