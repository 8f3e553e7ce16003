using UnityEngine;

public class BtGUi : MonoBehaviour
{
    public string Param;

    // Unity calls this on a click; a disabled button stays locked.
    public void OnMouseUpAsButton()
    {
        if (enabled)
        {
            Application.LoadLevel(Param);
        }
    }
}
