using UnityEngine;

/// <summary>
/// Placed item that reappears at one of its preset spots.
/// </summary>
public class ItemAcaraje : MonoBehaviour
{
    /// <summary>
    /// Component Transform in cache
    /// </summary>
    public Transform cachedTransform;
    /// <summary>
    /// Button in component
    /// </summary>
    public UIButton button;
    /// <summary>
    /// Vector2[] that can be used on the items
    /// </summary>
    public Vector2[] positions;

    /// <summary>
    /// Set a random position from the vector2[] in the position transform local and initialize
    /// </summary>
    public void SetRandomPositionAndInitialize()
    {
        //SET A RANDOM POSITION IN THE POSITIONS VECTOR2[] IN THE LOCAL POSITION OF THE TRANSFORM
        transform.localPosition = positions[Random.Range(0, positions.Length)];
        // Scale is reset because a previous use may have left it scaled.
        transform.localScale = Vector3.one;
        //ENABLE THE BUTTON
        button.isEnabled = true;
        //ENABLE THE GAMEOBJECT
        gameObject.SetActive(true);
    }

    /// <summary>
    /// A tap on the item tells the minigame it was found
    /// </summary>
    void OnClick()
    {
        ScreenManager.Instance.minigameAcaraje.ItemFound(this);
    }
}
