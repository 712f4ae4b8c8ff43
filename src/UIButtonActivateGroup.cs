using UnityEngine;

/// <summary>
/// Simple button script that can be used to activate of deactivate a group of game objects.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Button Activate or Deactivate Group")]
public class UIButtonActivateGroup : MonoBehaviour
{
    public GameObject[] activationGroup;
    public bool activate = false;
    public bool handleRecursively;

    void OnClick()
    {
        // Clicks do nothing while the shop is shown.
        if (GUIManager.Instance.ShopHidden)
        {
            foreach (GameObject go in activationGroup)
            {
                // The recursive call also sets every child; otherwise only this object's own flag
                // changes.
                if (handleRecursively)
                {
                    go.SetActiveRecursively(activate);
                }
                else
                {
                    go.active = activate;
                }
            }
        }
    }
}
